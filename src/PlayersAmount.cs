///This enum describes players amount for the "player manager"
///, which need to keep and recognize Token for the both lines correct by the method "GetToken()"
/// 
/// if "None", it's the game menu, "One" - controll by mouse, "Two" - controll by keyboard 

public enum PlayersAmount
{ 
	//the game menu
	None,
	
	//controll by mouse
	One,
	
	//controll by keyboard
	Two
}
