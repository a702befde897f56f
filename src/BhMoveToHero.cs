/*
 * Moves the AI toward the main role when the hero's ATTACK is 100 or less and the AI is outside a
 * square of half-width range (default 10) around the hero. Once started, it keeps succeeding until
 * the configured duration of chasing has passed.
 */
using UnityEngine;
using Pacman;

class BhMoveToHero : BhBaseNode
{
	/// <summary>
	/// Time spent in the move2hero state by this node instance, grown by frame time on each tick
	/// while the state holds.
	/// </summary>
	private float m_time;

	public BhMoveToHero()
	{
		m_prefix = "move2hero";
	}

	public override bool Do(BehaviorTree tree)
	{
        GameObject hero = CharManager.GetInstance().m_mainRole;
        PacObjInfo heroInfo = hero.GetComponent<PacObjInfo>();
        if (heroInfo.GetInfo<int>(PacObjInfo.ATTACK, 0) > 100)
        {
            return false;
        }

        PacmanState state = MapManager.GetInstance().m_pacmanState;

        GameObject self = tree.m_AiComponent.gameObject;
        PacObjInfo info = self.GetComponent<PacObjInfo>();
        Position position = info.GetInfo<Position>(PacObjInfo.POSITION, default(Position));

        Position heroPos = heroInfo.GetInfo<Position>(PacObjInfo.POSITION, default(Position));
        int range = info.GetInfo<int>(GetName(".range"), 10);
        // Both axis gaps must be within range for this check to fail the node. For example, with
        // range 10, gaps of 3 and 12 still lead to a chase.
        if (System.Math.Abs(position.X - heroPos.X) <= range &&
            System.Math.Abs(position.Y - heroPos.Y) <= range)
        {
            return false;
        }

        string state_name = info.GetInfo<string>(PacObjInfo.AISTATE, null);
        if (state_name == m_prefix)
        {
            m_time += Time.deltaTime;
            // With the default duration of 5, the node succeeds until the accumulated time reaches
            // 5. After that it fails but leaves AISTATE set to move2hero.
            return m_time < info.GetInfo<float>(GetName(".duration"), 5f);
        }

        // A new chase starts only from an empty AISTATE; another state, or a missing one (null),
        // makes the node fail.
        if (state_name != string.Empty)
        {
            return false;
        }

        m_time = Time.deltaTime;

        int ret = state.FindPathWeight(position.X, position.Y, heroPos.X, heroPos.Y);
        if (ret == 0)
        {
            return false;
        }

        AIMoveComponent moveCom = self.GetComponent<AIMoveComponent>();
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
