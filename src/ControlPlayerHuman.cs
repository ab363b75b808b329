/*
 * Drives a human player each frame. On Android it reads touches, and elsewhere it reads the
 * keyboard: A and D move while held, and W jumps on press.
 */
using UnityEngine;

public class ControlPlayerHuman : ControlPlayer {

	public override void Update () {
		base.Update();
		if(Application.platform == RuntimePlatform.Android)
		{
			InputTouch();
		}
		else
		{
			InputKeyboard();
		}
	}
	virtual protected void InputKeyboard () {
		if(Input.GetKey(KeyCode.D)) {
			MoveRight();
		} 
		if(Input.GetKey(KeyCode.A)) {
		    MoveLeft();
		}
		if(Input.GetKeyDown(KeyCode.W)) {
		  Jump();
		}
	}
	
	virtual protected void InputTouch () {
        for(int i = 0; i<Input.touchCount; i++){
			Touch touch = Input.GetTouch(i);
		// Every active touch is handled, so a move finger and a jump finger work at the same time.
		if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled){
			float xPos = touch.position.x;
			
			// Screen.width/4 is integer division; 1080 gives 270. Strips run left 0–270, right
			// 270–540, none 540–810 and jump 810–1080. A touch exactly on a boundary falls in no
			// strip.
			float quater = Screen.width/4;
			if(0 < xPos && xPos < quater)
			{
				Move(Directrion.Left);
				
			}
			else if(quater < xPos && xPos < 2*quater)
			{
				Move(Directrion.Right);
			}
			else if( 2*quater < xPos && xPos < 3*quater)
			{
				continue;
			}
			else if( 3*quater < xPos && xPos < 4*quater){
			 
				// Holding the jump strip calls Jump every frame, but canJump allows only one jump
				// per floor contact.
				Jump();
			}
		}
		}
		
	}
}
