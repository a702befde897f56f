/*
 * Drives a character's visual effects from its score every frame. Update reads the score from the
 * sibling PacObjInfo and swaps the score-tier effect when its id changes. It also rescales the
 * character and sizes a kill range particle effect that it creates once with id 10000.
 * SetRangeEffectColor recolors that particle and relies on Update having run once so the effect
 * exists.
 */
using UnityEngine;

/// <summary>
/// 角色特效脚本
/// </summary>
public class EffectCharComponent : MonoBehaviour
{
  #region 成员
  protected GameObject m_KillRangeEffect = null;
  protected GameObject m_EffectGameObj = null;
  /// <summary>
  /// Id of the effect now playing; 0 means none.
  /// </summary>
  protected int CurTID = 0;
  protected Vector3 scale = new Vector3();
  protected Vector3 KillRangescale = new Vector3();
  #endregion
  #region 自身逻辑

  // Update is called once per frame
  void Update()
  {
    PacObjInfo Info = this.GetComponent<PacObjInfo>();
    int Score = Info.GetInfo<int>(PacObjInfo.SCORE, 0);
    int nTid = CharManager.GetScoreAt(Score);

    if (nTid > 0)
    {
      // Only a changed id recycles the old effect and plays the new one, so it is not restarted
      // every frame.
      if (nTid != CurTID)
      {
        if (m_EffectGameObj != null)
        {
          EffectComponent effect = m_EffectGameObj.GetComponent<EffectComponent>();
          effect.RecycleEffect();
        }

        m_EffectGameObj = EffectManager.GetInstance().PlayEffect(nTid, this.gameObject);
        CurTID = nTid;
      }
    }
    else
    {
      if (m_EffectGameObj != null)
      {
        EffectComponent effect = m_EffectGameObj.GetComponent<EffectComponent>();
        effect.RecycleEffect();
        m_EffectGameObj = null;
        CurTID = 0;
      }
    }


    float NewScale = CharManager.GetScaleByScore(Score);
    // A zero scale from the score lookup falls back to 0.8.
    if (NewScale == 0)
    {
      NewScale = 0.8f;
    }

    scale.x = scale.y = scale.z = NewScale;

    this.gameObject.transform.localScale = scale;

    if (m_KillRangeEffect == null)
    {
      m_KillRangeEffect = EffectManager.GetInstance().PlayEffect(10000, this.gameObject);
    }
    if (m_KillRangeEffect != null)
    {
      float killscale = Info.GetInfo<float>(PacObjInfo.KILLRANGE, 0);
      // Attack above 100 shrinks the ring to 0.1. Otherwise the size is the base range plus the
      // score bonus minus half the body scale, e.g. 1 + 0.5 − 0.8/2 = 1.1.
      if (Info.GetInfo<int>(PacObjInfo.ATTACK, 0) > 100)
      {
        killscale = 0.1f;
      }
      else
      {
        killscale += CharManager.GetKillRangeByScore(Score);
        killscale -= NewScale / 2f;
      }
      KillRangescale.x = KillRangescale.y = KillRangescale.z = killscale;

      ParticleSystem particle = m_KillRangeEffect.GetComponentInChildren<ParticleSystem>();

      if (particle != null)
      {
        particle.transform.localScale = KillRangescale;
      }
    }
  }
  #endregion

  /// <summary>
  /// 设置搜索范围颜色
  /// </summary>
  /// <param name="color">颜色</param>
  public void SetRangeEffectColor(Color color)
  {
    ParticleSystem particle = m_KillRangeEffect.GetComponentInChildren<ParticleSystem>();
    if (particle != null)
    {
      particle.startColor= color;
    }
  }
}
