/*
 * Wander node. While AISTATE is "move" it keeps succeeding. Otherwise it picks a random position
 * within range (default 5) and plans a weighted path to it. If no path is found while standing on
 * a NOWALK cell, it moves to an adjacent walkable cell instead.
 */
using UnityEngine;
using Pacman;

public class BhMoveNode : BhBaseNode
{
	public BhMoveNode()
	{
		m_prefix = "move";
	}

	public override bool Do(BehaviorTree tree)
	{
        PacmanState state = MapManager.GetInstance().m_pacmanState;

        GameObject go = tree.m_AiComponent.gameObject;
        PacObjInfo info = go.GetComponent<PacObjInfo>();

        if (info.GetInfo<string>(PacObjInfo.AISTATE, null) == m_prefix)
        {
            return true;
        }

        int range = info.GetInfo<int>(GetName(".range"), 5);
        Position position = info.GetInfo<Position>(PacObjInfo.POSITION, default(Position));
        Position randomPos = state.RandomPosition(position.X, position.Y, range);
        // A negative X from RandomPosition means no position was found.
        if (randomPos.X < 0)
        {
            return false;
        }

        AIMoveComponent moveCom = go.GetComponent<AIMoveComponent>();
        int ret = state.FindPathWeight(position.X, position.Y, randomPos.X, randomPos.Y);
        if (ret == 0)
        {
            // Fallback for a blocked cell: the path is the AI's own cell followed by the nearby
            // positions. For example, if GetNearPositions returns 1, StartMove is called with 2.
            if (state.GetWeight(position.X, position.Y) == MapManager.NOWALK)
            {
                ret = state.GetNearPositions(0, int.MaxValue, position.X, position.Y, 1, 1);
                if (ret == 0)
                {
                    return false;
                }

                if (moveCom.m_ListPosition.Length < ret + 1)
                {
                    System.Array.Resize(ref moveCom.m_ListPosition, ret + 1);
                }

                moveCom.m_ListPosition[0] = position;
                System.Array.Copy(state.GetPositions(ret), 0, moveCom.m_ListPosition, 1, ret);
                info.SetInfo<string>(PacObjInfo.AISTATE, m_prefix);
                moveCom.StartMove(ret + 1);

                return true;
            }

            return false;
        }

        if (moveCom.m_ListPosition.Length < ret)
        {
            System.Array.Resize(ref moveCom.m_ListPosition, ret);
        }
        System.Array.Copy(state.GetPositions(ret), moveCom.m_ListPosition, ret);
        info.SetInfo<string>(PacObjInfo.AISTATE, m_prefix);
        moveCom.StartMove(ret);

        return true;
	}
}
