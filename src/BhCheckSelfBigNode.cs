/*
 * Succeeds when the AI's raw ATTACK is above 100; the score bonus is not added here.
 */
using UnityEngine;
using Pacman;

public class BhCheckSelfBigNode : BhBaseNode
{
	public override bool Do(BehaviorTree tree)
	{
		PacObjInfo info = tree.m_AiComponent.GetComponent<PacObjInfo>();
		return info.GetInfo<int>(PacObjInfo.ATTACK, 0) > 100;
	}
}
