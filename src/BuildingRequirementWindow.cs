/*
 * Three serializable classes hold references to scene objects and UI widgets for a building
 * requirements window; the Serializable attribute lets Unity show and assign these groups as
 * nested fields in the inspector.
 */
using System;

[Serializable]
public class RequirementsItem
{
	public UnityEngine.GameObject   row;
	public UnityEngine.GameObject   fbRow;
	public UnityEngine.GameObject   grid;
	public UnityEngine.GameObject   fbConnectButton;
	public UILabel      fbLabel;
}

[Serializable]
public class Rewards
{
	public UnityEngine.GameObject   row;
	public UnityEngine.GameObject   grid;
}

[Serializable]
public class BuildingRequirementsHeader
{
	public UILabel      originalTime;
	public UILabel      realTime;
	public UIButton     buildButton;
	public UILabel      buildButtonLabel;
	public UIButton     instantBuildButton;
	public UILabel      instantBuildButtonLabel;
	public UILabel      instantBuildCostButtonLabel;
	public UISprite		buildingIcon;
}
