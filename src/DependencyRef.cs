using UnityEngine;

/// <summary>
/// One loaded bundle shared by every object that needs it, with a count of how many object loads
/// still use it.
/// </summary>
public class DependencyRef
{
    public int m_iRef;
    public AssetBundle m_kBundle;
    /// <summary>
    /// Set once the load has been tried, so a bundle that failed to load (null) is not waited for.
    /// </summary>
    public bool m_bDone;
    public void OnDestroy()
    {
        if (null != m_kBundle)
        {
            // Passing true also destroys every object already loaded from this bundle, so this
            // must only run once the count has dropped below one.
            m_kBundle.Unload(true);

            m_kBundle = null;
        }
    }
}
