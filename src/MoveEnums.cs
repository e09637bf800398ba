/// <summary>
/// Declares cloud flow behaviors and movement patterns: straight left-right or up-down, or
/// clockwise and counterclockwise circles in one plane.
/// </summary>
public enum eCloudFlowBehavior{
	SwitchLeftRight,
	FlowTheSameWay
}

public enum eMoveMethod{
	LeftRight,
	UpDown,
	CircularXY_Clockwise,
	CircularXY_CounterClockwise,
	CircularXZ_Clockwise,
	CircularXZ_CounterClockwise,
	CircularYZ_Clockwise,
	CircularYZ_CounterClockwise
}
