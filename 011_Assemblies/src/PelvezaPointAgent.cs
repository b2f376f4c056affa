/*
 * Abstract contract for a point service: setup, authentication, balance query, spending.
 */
using UnityEngine;

public abstract class PelvezaPointAgent 
{
	public abstract void Initialize();
	public abstract void Authentication();
	public abstract void GetCurrentPoint();
	public abstract void UsePoint( int consumePoint );
}
