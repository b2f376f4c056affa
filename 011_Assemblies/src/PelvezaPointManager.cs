/*
 * Singleton MonoBehaviour that fronts the point service. Each request stores its callback in a
 * static field, then forwards the call to the Android agent. If the agent is null or
 * HTTP.isConnected is false, it calls back at once with a failure value instead. The On* methods
 * parse a string reply with int.Parse and pass the result to that stored callback. Only one
 * callback per operation is held, so a new request made before a reply replaces the earlier one.
 */
using UnityEngine;


using ZennoVik.Libraries;
using ZennoVik.Utilities;


public class PelvezaPointManager : SingletonMonoBehaviour<PelvezaPointManager>
{
	//=========================================================================
	// Const
	//=========================================================================

	public enum Result
	{
		Ok				= 0,	// 成功(または契約済み)
		NotInstalled	= 1,	// 端末に未インストール
		Error			= 2,	// 失敗
	}
	
	
	public delegate void OnCompleteAuthorizationDelegate( Result result );
	static OnCompleteAuthorizationDelegate onCompleteAuthorizationDelegate = null;
	
	public delegate void OnCompleteGetCurrentPointDelegate( int currentPoint );
	static OnCompleteGetCurrentPointDelegate onCompleteGetCurrentPointDelegate = null;
	
	public delegate void OnCompleteUsePointDelegate( Result result );
	static OnCompleteUsePointDelegate onCompleteUsePointDelegate = null;
	
	//=========================================================================
	// Static
	//=========================================================================
	
	static PelvezaPointAgent pelvezaPointAgent;

	
	//=========================================================================
	// MonoBehaviour
	//=========================================================================
	
	public override void Awake()
	{
		base.Awake();

		// Gives the object a fixed name, so it is not left with an instantiated clone name such as
		// "PelvezaPointManager(Clone)".
		gameObject.name = "PelvezaPointManager";
		
		// The agent is static, so every instance shares this one Android agent.
		pelvezaPointAgent = new PelvezaPointAgentAndroid();
		pelvezaPointAgent.Initialize();
	}

	protected static GameObject CreateGameObjectInstance()
	{
		// The as cast yields null if the loaded resource is not a GameObject.
		return Instantiate( Resources.Load( "Prefabs/PelvezaPointManager" ) ) as GameObject;
	}
	
	//=========================================================================
	// Public
	//=========================================================================
	
	public void Authentication( OnCompleteAuthorizationDelegate onCompleteDelegate )
	{
		onCompleteAuthorizationDelegate= onCompleteDelegate;
		
		// A null agent or no connection reports Error immediately rather than leaving the caller
		// waiting.
		if ( pelvezaPointAgent != null && HTTP.isConnected )
		{
			pelvezaPointAgent.Authentication();
		}
		else if ( onCompleteAuthorizationDelegate != null )
		{
			onCompleteAuthorizationDelegate(Result.Error);
		}
	}

	public void OnCompleteAuthorization( string result )
	{
		if ( onCompleteAuthorizationDelegate != null )
		{
			// Example: "1" becomes Result.NotInstalled. Non-numeric text makes int.Parse throw,
			// and numbers outside 0–2 pass through as unnamed Result values.
			onCompleteAuthorizationDelegate((Result)int.Parse(result));
		}
	}
	
	public void GetCurrentPoint( OnCompleteGetCurrentPointDelegate onCompleteDelegate )
	{
		onCompleteGetCurrentPointDelegate = onCompleteDelegate;
		
		if ( pelvezaPointAgent != null && HTTP.isConnected )
		{
			pelvezaPointAgent.GetCurrentPoint();
		}
		else if ( onCompleteGetCurrentPointDelegate != null )
		{
			// -1 marks failure, since this callback has no Result parameter.
			onCompleteGetCurrentPointDelegate(-1);
		}
	}

	public void OnCompleteGetCurrentPoint( string currentPoint )
	{
		if ( onCompleteGetCurrentPointDelegate != null )
		{
			// The callback stays stored after it fires, so a repeated reply would invoke it again.
			onCompleteGetCurrentPointDelegate(int.Parse(currentPoint));
		}
	}

	public void UsePoint( int consumePoint, OnCompleteUsePointDelegate onCompleteDelegate )
	{
		onCompleteUsePointDelegate = onCompleteDelegate;
		
		if ( pelvezaPointAgent != null && HTTP.isConnected )
		{
			pelvezaPointAgent.UsePoint(consumePoint);
		}
		else if ( onCompleteUsePointDelegate != null )
		{
			onCompleteUsePointDelegate(Result.Error);
		}
	}

	public void OnCompleteUsePoint( string result )
	{
		if ( onCompleteUsePointDelegate != null )
		{
			// Parsed the same way as in OnCompleteAuthorization, so "0" gives Result.Ok.
			onCompleteUsePointDelegate((Result)int.Parse(result));
		}
	}
}
