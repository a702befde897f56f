/*
 * Flies a bean to a grid cell, scaling it up and back down along the way. MoveToTarget sets the
 * target and enables the component. On landing the bean is removed if the cell is no longer
 * NOBEAN; otherwise it is registered in PacmanState at that cell, and the component disables
 * itself.
 */
using UnityEngine;

class BeanMoveComponet : MonoBehaviour {
	float m_speed;

	Vector3 m_targetVec;
	Pacman.Position m_targetPosition;
	ulong m_SID;
	int m_beanType;
	float totalDis;
	public void MoveToTarget(Pacman.Position targetPosition, ulong sid, int beanType,float speed = 10 )
	{
		// The speed argument is ignored; each bean gets a random speed from 20 to 39 world units
		// per second, from the engine's generator, so beans launched together differ.
		m_speed = Random.Range(20,40);
        m_targetPosition = targetPosition;
		m_targetVec = MapManager.Instance.PositionToVector(targetPosition);
		m_SID = sid;
		m_beanType = beanType;
		enabled = true;
		// If the bean starts on its target, the first Update lands it before this distance is used
		// as a divisor.
		totalDis = Vector3.Distance(transform.position, m_targetVec);
	}

	void Update()
	{
		Vector3 offset = m_targetVec - transform.position;

		float sqrLen = offset.sqrMagnitude;

		float frameDis = Time.deltaTime * m_speed;

		// The bean lands when the remaining distance is within one frame's travel.
		if (frameDis * frameDis > sqrLen)
		{
			transform.position = m_targetVec;

			int weight = MapManager.Instance.m_pacmanState.GetWeight(m_targetPosition.X, m_targetPosition.Y);
			
			if(weight != MapManager.NOBEAN)
			{
				BeanManager.Instance.RemoveBean(gameObject);
				return;
			}
			else
			{
				MapManager.Instance.m_pacmanState.UpdateItem(m_SID, m_targetPosition.X, m_targetPosition.Y, m_beanType);
				transform.localScale = Vector3.one;
				enabled = false;
			}

		}
		else
		{
			float dis = Vector3.Distance(transform.position, m_targetVec);
			// The fraction of distance left maps to a scale that rises from 0 to a peak of 2 at
			// halfway, then falls back to 0: 0.9 gives 0.4, 0.5 gives 2 and 0.25 gives 1. Landing
			// resets the scale to 1.
			float scale = dis/totalDis;
			if(scale > 0.5f)
			{
				scale = (1 - scale) * 2 / 0.5f;
			}
			else
			{
				scale = scale * 2 / 0.5f;
			}

			transform.localScale = scale * Vector3.one;

			transform.position = transform.position + frameDis * (offset.normalized);

		}
		
	}

}
