/*
 * Succeeds when the AI's DEAD flag is set; a missing flag counts as alive.
 */
using UnityEngine;
using Pacman;

public class BhCheckSelfDeadNode : BhBaseNode
{
	public override bool Do(BehaviorTree tree) 
	{
        PacObjInfo info = tree.m_AiComponent.GetComponent<PacObjInfo>();
        return info.GetInfo<bool>(PacObjInfo.DEAD, false);
    }
}
