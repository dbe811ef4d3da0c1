// Stand-in for UnityEngine.Rigidbody: kinematic moves, and the forces and torques applied to it kept for reading (no solver).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public bool sleeping;
		public Vector3 force;
		public Vector3 forcePosition;
		public Vector3 relativeTorque;

		public void MovePosition(Vector3 pPosition)
		{
			velocity = (pPosition - transform.position) / Time.fixedDeltaTime;
			transform.position = pPosition;
		}

		public void MoveRotation(Quaternion pRotation)
		{
			transform.rotation = pRotation;
		}

		public void WakeUp()
		{
			sleeping = false;
		}

		public void AddForceAtPosition(Vector3 pForce, Vector3 pPosition, ForceMode pMode)
		{
			force = pForce;
			forcePosition = pPosition;
		}

		public void AddRelativeTorque(float pX, float pY, float pZ, ForceMode pMode)
		{
			relativeTorque = new Vector3(pX, pY, pZ);
		}
	}
}
