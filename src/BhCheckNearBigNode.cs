/*
 * Flee node. It gathers other objects within range whose effective attack is higher than the AI's
 * and that are close relative to their kill range. It then sums a push-away vector from each one
 * and moves the AI to the nearest walkable cell in the opposite direction. The target is clamped
 * to the map and snapped with GetNearPositions before a weighted path is planned. Only AISTATE is
 * set to "check"; AIDEST is left unchanged.
 */
using UnityEngine;
using Pacman;
using System.Linq;


public class BhCheckNearBigNode : BhBaseNode
{
    private const string POSSIBILITY = ".possibility";
    private const string RANGE = ".range";

    public BhCheckNearBigNode()
    {
        m_prefix = "check";
    }

    public override bool Do(BehaviorTree tree)
    {
        PacmanState state = MapManager.GetInstance().m_pacmanState;

        GameObject go = tree.m_AiComponent.gameObject;
        PacObjInfo info = go.GetComponent<PacObjInfo>();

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
        // Asks for up to range*range items of any type above int.MinValue + 1, and needs at least
        // two results; self is filtered out below.
        int ret = state.GetNearItems(int.MinValue + 1, -1, position.X, position.Y, range, range * range);
        if (ret <= 1)
        {
            return false;
        }

        ulong selfId = info.GetInfo<ulong>(PacObjInfo.ID, 0u);
        int atk = info.GetInfo<int>(PacObjInfo.ATTACK, 0);
        int score = info.GetInfo<int>(PacObjInfo.SCORE, 0);
        atk += CharManager.GetAtkPlusByScore(score);

        // Take(ret) limits the ids to the valid results, in case the buffer returned by GetIDs is
        // longer than ret.
        var others = state.GetIDs(ret).Take(ret)
            .Where(id => id != selfId) // filter out self
            .Select(id => ObjType.GetGameObjectByID(id)) // Locate the go by id
            .Where(otherGo =>
            {
                PacObjInfo otherInfo = otherGo.GetComponent<PacObjInfo>();
                if (otherInfo == null)
                {
                    return false;
                }

                int otheratk = otherInfo.GetInfo<int>(PacObjInfo.ATTACK, 0);
                int otherscore = otherInfo.GetInfo<int>(PacObjInfo.SCORE, 0);
                otheratk += CharManager.GetAtkPlusByScore(otherscore);

                if (otheratk > atk)
                {
                    // Don't get too close to the bigger ones
                    float killrange = otherInfo.GetInfo<float>(PacObjInfo.KILLRANGE, 0f);
                    killrange += CharManager.GetKillRangeByScore(otherscore);
                    Vector3 otherpos = otherGo.transform.position;
                    float dis = (go.transform.position - otherpos).magnitude;

                    // A threat counts when dis - killrange < 1 + 0.5 * killrange. For example, a
                    // kill range of 2 means fleeing when closer than 4, and a kill range of 0
                    // means closer than 1.
                    if (dis - killrange < 1f + 0.5f * killrange)
                    {
                        return true;
                    }
                    return false;
                }

                return false;
            }).ToList();

        if (others.Count == 0)
        {
            return false;
        }

        Vector2 sum = new Vector2(0, 0);
        int count;
        int i;
        GameObject ob;
        PacObjInfo obInfo;
        Position obPosition;
        Vector2 offset;
        float ratio;

        for (count = others.Count, i = 0; i < count; i++)
        {
            ob = others[i];
            obInfo = ob.GetComponent<PacObjInfo>();
            obPosition = obInfo.GetInfo<Position>(PacObjInfo.POSITION, default(Position));

            if (position == obPosition)
            {
                // Sharing a cell with a threat returns success at once, without moving or changing
                // AISTATE.
                return true;
            }

            offset = (Vector2)(obPosition - position);
            // Each threat pushes with weight (range/distance)^2. With range 4, the AI at (5,5) and
            // a threat at (7,5), the offset (2,0) gives ratio 2 and adds (4,0), so the target
            // becomes (1,5).
            ratio = range / offset.magnitude;
            sum += offset.normalized * ratio * ratio;
        }

        // Threats on opposite sides can cancel out, leaving no direction to flee in.
        if (sum.magnitude < 0.000001f)
        {
            return false;
        }

        // Clamps the target to the map's 0..Width-1 and 0..Height-1 bounds before snapping it to a
        // walkable cell.
        Position target = (Position)((Vector2)position - sum);
        if (target.X < 0)
        {
            target.X = 0;
        }
        if (target.Y < 0)
        {
            target.Y = 0;
        }
        if (target.X >= state.Width)
        {
            target.X = state.Width - 1;
        }
        if (target.Y >= state.Height)
        {
            target.Y = state.Height - 1;
        }

        ret = state.GetNearPositions(0, int.MaxValue, target.X, target.Y, range, 1);
        if (ret == 0)
        {
            return false;
        }

        target = state.GetPositions(ret)[0];
        ret = state.FindPathWeight(position.X, position.Y, target.X, target.Y);
        if (ret == 0)
        {
            return false;
        }

        AIMoveComponent moveCom = go.GetComponent<AIMoveComponent>();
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
