/*
 * Android implementation that forwards each point call to a Java object created by class name
 * through AndroidJavaObject, returning nothing to C#.
 */
using UnityEngine;

public class PelvezaPointAgentAndroid : PelvezaPointAgent
{
	const string MANAGER_CLASS_IDENTIFIER = "tv.zennovik.lib.SmileStand.Manager";
	
	AndroidJavaObject smileStandManager;
	public AndroidJavaObject SmileStandManager
	{
		get
		{
			return smileStandManager;
		}
		set
		{
			smileStandManager = value;
		}
	}
	
	public override void Initialize()
	{
		// Must run before the other overrides, or SmileStandManager is still null when they call
		// it.
		SmileStandManager = new AndroidJavaObject( MANAGER_CLASS_IDENTIFIER );
	}
	
	public override void Authentication()
	{
		SmileStandManager.Call("authentication");
	}
	
	public override void GetCurrentPoint()
	{
		SmileStandManager.Call("getCurrentPoint");
	}
	
	public override void UsePoint( int consumePoint )
	{
		SmileStandManager.Call("usePoint", consumePoint);
	}
}
