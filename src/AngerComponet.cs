/*
 * Drives a character's overhead display in the battle UI: a skill-duration bar, an anger bar and a
 * name label coloured by relative strength, all kept over the character's screen position. Update
 * looks up the display objects through the battle screen's BattleUILogic and does nothing else
 * until that lookup succeeds. From then on, each frame reads the SkillComponet,
 * AvatarGraphicComponent, PacObjInfo and EffectCharComponent on the same object. OnEnable and
 * OnDisable show and hide the display only once it has been found.
 */
using UnityEngine;
using UnityEngine.UI;
using Pacman;

public class AngerComponet : MonoBehaviour
{
    /// <summary>
    /// Null until Update finds the display; Update, OnEnable and OnDisable all treat a non-null
    /// value as the sign that lookup is done.
    /// </summary>
    private GameObject m_angerRoot;
    private GameObject m_NuqiRoot;
    private GameObject m_SkillRoot;

    private GameObject m_angerIamge;
    private GameObject m_SkillImage;

    private Text m_nick;

    /// <summary>
    /// Static, so it is filled at most once for all instances, from the parent of the first UI
    /// depth layer.
    /// </summary>
    private static CanvasScaler s_canvasScaler;

	void OnEnable () {
		if(m_angerRoot != null)
		{
            m_angerRoot.SetActive(true);
            m_angerIamge.SetActive(true);
            m_SkillImage.SetActive(true);
		}
	}
	
	void Update () {
        if (m_angerRoot == null)
        {
            // Retried every frame while the battle screen or its BattleUILogic is missing.
            GameObject ui = Singleton<UIManager>.GetInstance().GetUI("Zhandou");
            if (ui != null)
            {
                BattleUILogic bui = ui.GetComponentInChildren<BattleUILogic>();
                if (bui != null)
                {
                    m_angerRoot = bui.GetAngerGameObj();

                    m_NuqiRoot = m_angerRoot.transform.FindChild("Nengliangtiao").gameObject;

                    m_SkillRoot = m_angerRoot.transform.FindChild("Nengliangtiao2").gameObject;

                    m_angerIamge = m_angerRoot.transform.FindChild("Nengliangtiao/jindu").gameObject;

                    m_SkillImage = m_angerRoot.transform.FindChild("Nengliangtiao2/jindu").gameObject;

                    m_nick = m_angerRoot.transform.FindChild("Nick").GetComponent<Text>();

                    if (s_canvasScaler == null)
                    {
                        s_canvasScaler = Singleton<UIManager>.GetInstance().m_UIDepth[0].transform.parent.GetComponentInChildren<CanvasScaler>();
                    }
                }
            }
        }
        else
        {
            // The skill bar is hidden when there is no SkillComponet, or when event 1003 is
            // missing or has no effect.
            SkillComponet skill = this.GetComponent<SkillComponet>();
            if (skill != null)
            {
                SkillEvent evt = skill.FindSkillEventByID(1003);
                if (evt != null && evt.HaveEffect)
                {
                    // The bar shows 1 minus GetEffectPrt, so 0.25 gives an x scale of 0.75; once
                    // the value passes 1 the result is negative and the bar is hidden instead of
                    // scaled.
                    float hudProgress = 1.0f - evt.GetEffectPrt;
                    if (hudProgress < 0)
                    {
                        hudProgress = 0;
                        if (m_SkillRoot.activeSelf)
                        {
                            m_SkillRoot.SetActive(false);
                        }
                    }
                    else
                    {
                        if (!m_SkillRoot.activeSelf)
                        {
                            m_SkillRoot.SetActive(true);
                        }
                        m_SkillImage.transform.localScale = new Vector3(hudProgress, 1.0f, 1.0f);
                    }
                }
                else if (m_SkillRoot.activeSelf)
                {
                    m_SkillRoot.SetActive(false);
                }
            }
            else if (m_SkillRoot.activeSelf)
            {
                m_SkillRoot.SetActive(false);
            }

            AvatarGraphicComponent angerModule = this.GetComponent<AvatarGraphicComponent>();
            if (angerModule != null)
            {
                if (angerModule.m_TransTime > 0)
                {
                    if (!m_NuqiRoot.activeSelf)
                    {
                        m_NuqiRoot.SetActive(true);
                    }
                    // m_TransTime is scaled against 20, so 10 fills half the anger bar; zero or
                    // below hides the bar.
                    m_angerIamge.transform.localScale = new Vector3(angerModule.m_TransTime / 20.0f, 1.0f, 1.0f);
                }
                else if (m_NuqiRoot.activeSelf)
                {
                    m_NuqiRoot.SetActive(false);
                }
            }

            PacObjInfo info = this.GetComponent<PacObjInfo>();
            if (info != null)
            {
                // Uses "Defalt" when NAME is absent; without a PacObjInfo the label keeps its
                // previous text.
                m_nick.text = info.GetInfo<string>(PacObjInfo.NAME, "Defalt");
            }
            // Default light-blue label and blue range effect; they stay when there is no main role
            // or either side lacks PacObjInfo.
            m_nick.color = new Color(0, 198.0f / 255, 1.0f);
            EffectCharComponent effect = this.GetComponent<EffectCharComponent>();
            if (effect != null)
            {
                effect.SetRangeEffectColor(new Color(0, 120.0f / 255, 1.0f));
            }
            GameObject role = SingletonComponent<CharManager>.GetInstance().m_mainRole;
            if (role != null)
            {
                PacObjInfo mainInfo = role.GetComponent<PacObjInfo>();
                if (mainInfo != null && info != null)
                {
                    // Both sides total ATTACK plus the score bonus. For example, 50+10 against the
                    // main role's 45+10 gives 60 > 55, so the label and range effect turn red.
                    // Equal totals restore the default blues, and a lower total turns them green.
                    int mainAttack = mainInfo.GetInfo<int>(PacObjInfo.ATTACK);
                    mainAttack += CharManager.GetAtkPlusByScore(mainInfo.GetInfo<int>(PacObjInfo.SCORE));
                    int attack = info.GetInfo<int>(PacObjInfo.ATTACK);
                    attack += CharManager.GetAtkPlusByScore(info.GetInfo<int>(PacObjInfo.SCORE));
                    if (attack > mainAttack)
                    {
                        m_nick.color = Color.red;
                        if (effect != null)
                        {
                            effect.SetRangeEffectColor(m_nick.color);
                        }
                    }
                    else if (attack == mainAttack)
                    {
                        m_nick.color = new Color(0, 198.0f / 255, 1.0f);
                        if (effect != null)
                        {
                            effect.SetRangeEffectColor(new Color(0, 120.0f / 255, 1.0f));
                        }
                    }
                    else
                    {
                        m_nick.color = Color.green;
                        if (effect != null)
                        {
                            effect.SetRangeEffectColor(m_nick.color);
                        }
                    }
                }
            }

            // Projects the world position to the screen with Camera.main, then into the local
            // space of the display's parent through the UI camera.
            Vector2 hudPos = new Vector2();
            Vector3 screenPos = Camera.main.WorldToScreenPoint(this.transform.position);
            Vector2 objScreenPos = new Vector2(screenPos.x, screenPos.y);
            RectTransformUtility.ScreenPointToLocalPointInRectangle(m_angerRoot.transform.parent.GetComponent<RectTransform>(), objScreenPos, Singleton<UIManager>.GetInstance().m_uiCamera, out hudPos);
            m_angerRoot.transform.localPosition = hudPos;
        }
	}

    void OnDisable()
    {
        if (m_angerRoot != null)
        {
            m_angerRoot.SetActive(false);
            m_angerIamge.SetActive(false);
            m_SkillImage.SetActive(false);
        }
    }
}
