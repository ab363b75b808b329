///Axis directrion
public enum Directrion
{ 
	//there is no key pressed
	None,
	
	//mode "x" - move to left; mode "y" - move down
	Left,
	
	//mode "x" - move to right; mode "y" - move up
	Right
}
