using UnityEngine;

public class MoveObject : MonoBehaviour
{
	public delegate void OnInVisible (MoveObject mo);
	public OnInVisible onInvisible;
	public float posOfx;
	public float posOfy;
	public bool ground;
	public bool Active;
	public MapObjectInterface MapObject;
	public Collider2D col2d;

	public void Init ()
	{
	}

	public void Invisible ()
	{
	}
}
