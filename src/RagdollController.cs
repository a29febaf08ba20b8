/*
 * Controls the ragdoll's rigidbodies. They are kinematic from Start until GameController turns
 * physics on. The launch force acts only on the main body, and stillness is judged by that body's
 * velocity alone.
 */
using UnityEngine;

public class RagdollController : MonoBehaviour
{
	[SerializeField] Rigidbody[] _rigidBodies;
	[SerializeField] Rigidbody _body;
	
	public Transform Body
	{
		get
		{
			return _body.transform;
		}
	}
	
	void Start ()
	{
		SetRigidBodyPhysicsEnabled(false);
	}

	void Update ()
	{

	}
	
	public void SetRigidBodyPhysicsEnabled(bool isEnabled)
	{
		for(int i = 0; i < _rigidBodies.Length; i ++)
		{
			_rigidBodies[i].isKinematic = !isEnabled;
		}
	}
	
	public void AddForce(float directionY, float force)
	{
		// With directionY 0 and force 1, the body gets a force of (0, 0, 500). With directionY
		// 0.707, it gets about (707, 0, 146).
		_body.AddForce (directionY * force * 1000, 0 , (1 - directionY) * force * 500);
	}
	
	public bool Still()
	{
		bool result = true;
		
		if(RigidBodyMoving(_body))
		{
			result = false;
		}

		return result;
	}

	bool RigidBodyMoving(Rigidbody body)
	{
		bool moving = false;

		// The body counts as moving if any velocity axis exceeds 0.2 in absolute value. For
		// example, (0.1, -0.15, 0.05) counts as still.
		if(Mathf.Abs(body.velocity.x) > 0.2f || Mathf.Abs(body.velocity.y) > 0.2f || Mathf.Abs(body.velocity.z) > 0.2f)
		{
			moving = true;
		}

		return moving;
	}
}
