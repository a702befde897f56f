/*
 * Behavior node that sends the AI toward the nearest big bean within its configured range, unless
 * the main role is placed to reach that bean first. Settings are read from the AI's PacObjInfo
 * under keys built by GetName from the node's prefix, so one class serves several tree entries.
 * The path is copied into AIMoveComponent.m_ListPosition before StartMove. AISTATE and AIDEST
 * record the target, so a later tick succeeds without planning again while the same bean is still
 * the nearest.
 */
using UnityEngine;
using Pacman;

public class BhCheckBigBeanNode : BhBaseNode
{
    private const string POSSIBILITY = ".possibility";
    private const string RANGE = ".range";
    private const string WEIGHT = ".weight";
    private const string LIMIT = ".limit";
    private const string DELTA = ".delta";

    public BhCheckBigBeanNode(string target)
    {
        m_prefix = target;
    }

	public override bool Do(BehaviorTree tree)
	{
        PacmanState state = MapManager.GetInstance().m_pacmanState;

        GameObject self = tree.m_AiComponent.gameObject;
        PacObjInfo info = self.GetComponent<PacObjInfo>();

        // When the AI is not already in this node's state, it goes on only with the configured
        // probability; the default of 1 means it always goes on.
        if (info.GetInfo<string>(PacObjInfo.AISTATE, null) != m_prefix &&
            Random.value > info.GetInfo<float>(GetName(POSSIBILITY), 1f))
        {
            return false;
        }

        Position position;
        if (!info.TryGetInfo<Position>(PacObjInfo.POSITION, out position))
        {
            return false;
        }

        int type = MapManager.BIGBEAN;
        int count = int.MaxValue;
        int range = info.GetInfo<int>(GetName(RANGE), 0);

        int ret = state.GetNearItems(type, count, position.X, position.Y, range, 1);
        if (ret == 0)
        {
            return false;
        }

        ItemInfo item = state.GetItemInfo(state.GetIDs(ret)[0]);
        // An item id of 0, or the AI's own id, means there is no usable bean.
        if (item.ID == 0u || item.ID == info.GetInfo<ulong>(PacObjInfo.ID, 0u))
        {
            return false;
        }

        if (info.GetInfo<string>(PacObjInfo.AISTATE, null) == m_prefix &&
            info.GetInfo<ulong>(PacObjInfo.AIDEST, 0u) == item.ID)
        {
            return true;
        }

        Vector3 itemPos = MapManager.GetInstance().PositionToVector(new Position(item.X, item.Y));
        GameObject hero = CharManager.GetInstance().m_mainRole;
        PacObjInfo heroInfo = hero.GetComponent<PacObjInfo>();

        // Checked only while the main role's ATTACK is below 200. For example, with LIMIT 5 and
        // DELTA 1, a hero 3 away and the AI 2.5 away give 0.5 < 1, so the node fails.
        if (heroInfo.GetInfo<int>(PacObjInfo.ATTACK, 0) < 200)
        {
            float distanceHero = (hero.transform.position - itemPos).magnitude;
            float distanceSelf = (self.transform.position - itemPos).magnitude;
            if (distanceHero <= info.GetInfo<float>(GetName(LIMIT), 0f) &&
                distanceHero - distanceSelf < info.GetInfo<float>(GetName(DELTA), 0f))
            {
                return false;
            }
        }

        AIMoveComponent moveCom = self.GetComponent<AIMoveComponent>();
        ret = state.FindPathWeight(position.X, position.Y, item.X, item.Y);
        if (ret == 0)
        {
            // If no path is found while the AI stands on a NOWALK cell, it builds a path of its
            // own cell followed by the positions from GetNearPositions, so StartMove receives ret
            // + 1 entries.
            if (state.GetWeight(position.X, position.Y) == MapManager.NOWALK)
            {
                ret = state.GetNearPositions(0, int.MaxValue, position.X, position.Y, 1, 1);
                if (ret == 0)
                {
                    return false;
                }

                // The shared path buffer only grows and is never shrunk, so the count passed to
                // StartMove marks how many entries are valid.
                if (moveCom.m_ListPosition.Length < ret + 1)
                {
                    System.Array.Resize(ref moveCom.m_ListPosition, ret + 1);
                }

                moveCom.m_ListPosition[0] = position;
                System.Array.Copy(state.GetPositions(ret), 0, moveCom.m_ListPosition, 1, ret);
                info.SetInfo(PacObjInfo.AISTATE, m_prefix);
                info.SetInfo(PacObjInfo.AIDEST, item.ID);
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
        info.SetInfo(PacObjInfo.AISTATE, m_prefix);
        info.SetInfo(PacObjInfo.AIDEST, item.ID);
        moveCom.StartMove(ret);

        return true;
	}
}
