/*
 * Behavior node that chases the main role when the AI's effective attack is strictly greater than
 * the hero's, the hero is alive, and the hero is within distance 5. It uses the same probability
 * gate as the other check nodes. Here AIDEST stores the hero's position rather than an id, so a
 * new path is planned only when the hero has moved.
 */
using UnityEngine;
using Pacman;

public class BhCheckFollowHeroNode : BhBaseNode
{
    private const string POSSIBILITY = ".possibility";
    private const string RANGE = ".range";

    public BhCheckFollowHeroNode()
    {
        m_prefix = "hero";
    }

	public override bool Do(BehaviorTree tree)
	{
        PacmanState state = MapManager.GetInstance().m_pacmanState;

        GameObject self = tree.m_AiComponent.gameObject;
        PacObjInfo info = self.GetComponent<PacObjInfo>();

        // Not to follow hero
        if (info.GetInfo<string>(PacObjInfo.AISTATE, null) == "npc")
        {
            return false;
        }

        if (info.GetInfo<string>(PacObjInfo.AISTATE, null) != m_prefix &&
            Random.value > info.GetInfo<float>(GetName(POSSIBILITY), 1f))
        {
            return false;
        }

        GameObject hero = CharManager.GetInstance().m_mainRole;
        PacObjInfo heroInfo = hero.GetComponent<PacObjInfo>();
        Position heroPos = heroInfo.GetInfo<Position>(PacObjInfo.POSITION, default(Position));

        // Effective attack is ATTACK plus CharManager.GetAtkPlusByScore(SCORE) for both sides, and
        // a tie makes the node fail.
        int atk = info.GetInfo<int>(PacObjInfo.ATTACK, 0);
        int score = info.GetInfo<int>(PacObjInfo.SCORE, 0);
        atk += CharManager.GetAtkPlusByScore(score);

        int heroatk = heroInfo.GetInfo<int>(PacObjInfo.ATTACK, 0);
        int heroscore = heroInfo.GetInfo<int>(PacObjInfo.SCORE, 0);
        heroatk += CharManager.GetAtkPlusByScore(heroscore);

        if (heroInfo.GetInfo<bool>(PacObjInfo.DEAD, false) || heroatk >= atk)
        {
            return false;
        }

        // The range is fixed at 5, measured by Position.GetDistance.
        int range = 5;
        Position position = info.GetInfo<Position>(PacObjInfo.POSITION, default(Position));
        if (position.GetDistance(heroPos) > range)
        {
            return false;
        }

        if (info.GetInfo<string>(PacObjInfo.AISTATE, null) == m_prefix)
        {
            // The hero has not moved since the last plan, so the current path stays in use.
            if (info.GetInfo<Position>(PacObjInfo.AIDEST, default(Position)) == heroPos)
            {
                return true;
            }
        }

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
        info.SetInfo<Position>(PacObjInfo.AIDEST, heroPos);
        moveCom.StartMove(ret);

        return true;
	}
}
