/*
 * Behavior node that sends the AI toward a nearby NPC, meaning an item that is neither itself nor
 * a hero. It considers the two nearest others within the configured range and picks the one with
 * the shorter FindPath result when both are NPCs. AISTATE and AIDEST hold the chosen id, so the
 * node keeps succeeding without planning again while that NPC stays chosen.
 */
using UnityEngine;
using Pacman;

public class BhCheckNPCNode : BhBaseNode
{
    private const string POSSIBILITY = ".possibility";
    private const string RANGE = ".range";
    private const string WEIGHT = ".weight";

    public BhCheckNPCNode(string target)
    {
        m_prefix = target;
    }

    private bool IsNPC(ItemInfo item, ulong selfId)
    {
        // An item counts as an NPC when its id is non-zero, is not the caller's own id, and is not
        // a hero id according to ObjType.IsHero.
        return item.ID != 0ul && item.ID != selfId && !ObjType.IsHero(item.ID);
    }

    public override bool Do(BehaviorTree tree)
    {
        PacmanState state = MapManager.GetInstance().m_pacmanState;

        GameObject self = tree.m_AiComponent.gameObject;
        PacObjInfo info = self.GetComponent<PacObjInfo>();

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

        int range = info.GetInfo<int>(GetName(RANGE), 0);
        // The AI itself is an item near its own cell: the two nearest others are the candidates.
        // If the first of them is not an NPC the node fails, even if the second one is.
        int ret = state.GetNearItems(MapManager.PLAY, -1, position.X, position.Y, range, 3);
        // Removes the AI's own id from the results, so ids holds only other items and ret becomes
        // their count.
        ulong[] ids = System.Array.FindAll(state.GetIDs(ret), id => id != info.GetInfo<ulong>(PacObjInfo.ID, 0u));
        ret = ids.Length;
        if (ret == 0)
        {
            return false;
        }

        ItemInfo item = state.GetItemInfo(ids[0]);
        if (!IsNPC(item, info.GetInfo<ulong>(PacObjInfo.ID, 0u)))
        {
            return false;
        }

        // When the second candidate is also an NPC, the one with the smaller FindPath value is
        // chosen; on a tie the first is kept.
        if (ret > 1)
        {
            ItemInfo item1 = state.GetItemInfo(ids[1]);
            if (IsNPC(item1, info.GetInfo<ulong>(PacObjInfo.ID, 0u)))
            {
                int dis0 = state.FindPath(position.X, position.Y, item.X, item.Y);
                int dis1 = state.FindPath(position.X, position.Y, item1.X, item1.Y);
                if (dis1 < dis0)
                {
                    item = item1;
                }
            }
        }

        if (info.GetInfo<string>(PacObjInfo.AISTATE, null) == m_prefix &&
            info.GetInfo<ulong>(PacObjInfo.AIDEST, 0u) == item.ID)
        {
            return true;
        }

        // Plans with FindPath here, while the other movement nodes use FindPathWeight.
        ret = state.FindPath(position.X, position.Y, item.X, item.Y);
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
        info.SetInfo(PacObjInfo.AISTATE, m_prefix);
        info.SetInfo(PacObjInfo.AIDEST, item.ID);
        moveCom.StartMove(ret);

        return true;
    }
}
