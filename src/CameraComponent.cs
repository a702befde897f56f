/*
 * Keeps the camera directly above a target, shakes the view on request, and zooms to match the
 * main role's score. LateUpdate places the camera at the target plus a vertical offset each frame.
 * Update runs two independent parts. The first is a one-second shake, started by the static flag
 * that shakeCamera or the F4 key sets. The second is a stepwise orthographic zoom toward a size
 * derived from the main role's score. Shake and zoom both act on Camera.main. ReSetCamera jumps
 * straight to the score-derived size.
 */
using UnityEngine;

/// <summary>
/// 相机移动
/// </summary>
public class CameraComponent : MonoBehaviour
{
    public Transform m_target;//目标
    /// <summary>
    /// Set in Start to (0, m_distance, 0), so the camera sits m_distance units above the target.
    /// </summary>
    Vector3 m_offset;//距离
    public float m_distance = 7f;//相机高度
    Camera m_camera;
    /// <summary>
    /// Half-height and half-width of the orthographic view in world units; with orthographicSize 5
    /// and aspect 1.6 the half-width is 8.
    /// </summary>
    float m_cameraHeigth;
    float m_cameraWidth;
    private float shakeTime = 0f;//摄像机抖动时间
    private float frameTime = 0f;
    private float fps = 20;

    /// <summary>
    /// Static, so a shake request reaches any instance that updates.
    /// </summary>
    public static bool isshakeCamera = false;
    /// <summary>
    /// Target orthographic size in tenths, e.g. 53 means 5.3.
    /// </summary>
    private int m_CameraMoveSize = 50;
    /// <summary>
    /// Time the zoom stepping last advanced; 0 pauses stepping until the score-derived size
    /// changes.
    /// </summary>
    private float m_CameraMoveStartTime = 0;

    static float m_shakeDelta = 0.05f;

    // Use this for initialization
    void Start()
    {
        m_offset = new Vector3(0, m_distance, 0);
        m_camera = GetComponent<Camera>();
        m_cameraHeigth = m_camera.orthographicSize;
        m_cameraWidth = m_cameraHeigth * m_camera.aspect;
        m_camera.orthographicSize = m_cameraHeigth;

        shakeTime = 1f;
        fps = 20;
        // Starts at 0.03, so the first jitter lands 0.02 s into the shake at 20 fps.
        frameTime = 0.03f;
        m_shakeDelta = 0.05f;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F4))
        {
            CameraComponent.isshakeCamera = true;
        }
        if (isshakeCamera && (shakeTime > 0))
        {
            shakeTime -= Time.deltaTime;
            // When the second runs out, the full viewport is restored and timer, rate and
            // amplitude are reset, so a custom delta from shakeCamera applies to one shake only.
            if (shakeTime <= 0)
            {
                Camera.main.rect = new Rect(0f, 0f, 1f, 1f);
                isshakeCamera = false;
                shakeTime = 1f;
                fps = 20;
                frameTime = 0.03f;
                m_shakeDelta = 0.05f;
            }
            else
            {
                frameTime += Time.deltaTime;
                if (frameTime > (1.0 / fps))
                {
                    frameTime = 0;
                    // Offsets the viewport origin by a random amount within plus or minus
                    // m_shakeDelta on each axis, once per 1/fps seconds.
                    Camera.main.rect = new Rect(m_shakeDelta * (-1 + 2 * Random.value), m_shakeDelta * (-1 + 2 * Random.value), 1, 1);
                }
            }
        }
        #region 相机缩放
        GameObject objMain = CharManager.GetInstance().m_mainRole;
        if (objMain != null)
        {
            PacObjInfo objInfo = objMain.GetComponent<PacObjInfo>();
            if (objInfo != null && !objInfo.GetInfo<bool>(PacObjInfo.DEAD, false))
            {
                // The score-derived size is truncated to tenths; a new value restarts the step
                // timer.
                int moveSize = (int)(CharManager.GetCameraScaleByScore(objInfo.GetInfo<int>(PacObjInfo.SCORE, 0)) * 10);
                if (moveSize != m_CameraMoveSize)
                {
                    m_CameraMoveSize = moveSize;
                    m_CameraMoveStartTime = Time.time;
                }
            }
        }
        // Moves the size 0.01 toward the target every 0.1 s, so going from 5.0 to 5.3 takes 30
        // steps, about 3 s. Advancing the start time by 0.1 instead of resetting it keeps the
        // pace, though at most one step is taken per frame.
        if (m_CameraMoveSize != (int)(Camera.main.orthographicSize * 10) && m_CameraMoveStartTime > 0 && Time.time - m_CameraMoveStartTime > 0.1f)
        {
            m_CameraMoveStartTime += 0.1f;
            if (m_CameraMoveSize > (int)(Camera.main.orthographicSize * 10)) Camera.main.orthographicSize += 0.01f;
            else Camera.main.orthographicSize -= 0.01f;
        }
        #endregion
    }
    public static void shakeCamera(float shakeDelta)
    {
        CameraComponent.isshakeCamera = true;
        m_shakeDelta = shakeDelta;
    }
    /// <summary>
    /// Sets the score-derived size at once and zeroes the step timer so no gradual zoom follows.
    /// </summary>
    public void ReSetCamera()
    {
        GameObject objMain = CharManager.GetInstance().m_mainRole;
        if (objMain != null)
        {
            PacObjInfo objInfo = objMain.GetComponent<PacObjInfo>();
            if (objInfo != null)
            {
                m_CameraMoveSize = (int)(CharManager.GetCameraScaleByScore(objInfo.GetInfo<int>(PacObjInfo.SCORE, 0)) * 10);
                Camera.main.orthographicSize = m_CameraMoveSize / 10f;
                m_CameraMoveStartTime = 0;
            }
        }
    }

    public void SetTarget(Transform trans)
    {
        m_target = trans;
    }

    void LateUpdate()
    {
        if (m_target != null && MapManager.GetInstance().Current != null)
        {
            this.transform.localPosition = m_target.position + m_offset;
        }
    }

    /// <summary>
    /// Computes a camera position that keeps the view inside the map, whose x runs from 0 to Width
    /// and z from 0 down to -Height; on an axis where no edge is crossed the target's own
    /// coordinate is used.
    /// </summary>
    bool IsCamereBoundary(out Vector3 vec)
    {
        bool ret = false;
        vec = transform.position;
        Pacman.Map map = MapManager.GetInstance().Current;
        if (map == null)
            return ret;

        bool widthBoundary = false;
        bool heightBoundary = false;
        if (m_target.position.x - m_cameraWidth < 0)//左边界
        {
            vec.x = m_cameraWidth;
            widthBoundary = true;
        }
        if (m_target.position.x + m_cameraWidth > map.Width)//右边界
        {
            vec.x = map.Width - m_cameraWidth;
            widthBoundary = true;
        }
        if (!widthBoundary)//如果没有越界则还按照目标位置设定 不然会在边界跳动
        {
            vec.x = m_target.position.x;
        }
        if (m_target.position.z + m_cameraHeigth > 0)//上边界
        {
            vec.z = -m_cameraHeigth;
            heightBoundary = true;
        }
        if (m_target.position.z - m_cameraHeigth < -map.Height)//下边界
        {
            vec.z = -map.Height + m_cameraHeigth;
            heightBoundary = true;
        }
        if (!heightBoundary)//如果没有越界则还按照目标位置设定 不然会在边界跳动
        {
            vec.z = m_target.position.z;
        }
        return ret;
    }
}
