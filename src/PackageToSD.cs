/*
 * Coroutine to copy bundles from the app package to external storage. Do starts AppToSD, and
 * callers poll m_bIsDone to learn it has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class PackageToSD : MonoBehaviour
{
    public bool m_bIsDone = false;

    public void Do()
    {
        StartCoroutine(AppToSD());
    }

    //应用包拷贝到SD
    public virtual IEnumerator AppToSD()
    {
        bool bDo = false;

        // With bDo false the copy loop is skipped and the coroutine sets m_bIsDone on its first
        // step.
        bDo = false;//统一不分包

        if (bDo)
        {
            for (int i = 0; i < BundleList.m_bundleList.Length; i++)
            {
                // One frame passes before each bundle's download, spreading the work over frames.
                yield return 0;
                string LocalPath = UtilityFun.GetFirstBundleLoadFromFilePath(BundleList.m_bundleList[i]);
                string FromPath = UtilityFun.GetSecondBundleLoadPath(BundleList.m_bundleList[i]);
                string AppPath = UtilityFun.GetSecondBundleLoadFromFilePath(BundleList.m_bundleList[i]);
                string SdcardPath = UtilityFun.GetFirstBundleLoadPath(BundleList.m_bundleList[i]);
                WWW www = new WWW(FromPath);
                yield return www;
                // On a download error a log line with the index and source path is appended to
                // DebugComponent.s_LogText and the loop goes on to the next bundle.
                if (www.error != null)
                {
                    DebugComponent.s_LogText += "\n" + i + "----" + FromPath + "bbb";
                    www.Dispose();
                }
                else
                {
                    //第一次进游戏，肯定没这文件，所以不用清空缓存
                    UtilityFun.ValidPath(LocalPath);
                    // Any file already at LocalPath is deleted before the checks below.
                    if (File.Exists(LocalPath))
                    {
                        File.Delete(LocalPath);//演示使用，把缓存删除
                    }
                    // The suffix on each log line differs by branch, recording whether the file
                    // exists and whether the download returned bytes.
                    if (File.Exists(LocalPath))
                    {
                        if (!www.bytes.Length.Equals(0))
                        {
                            DebugComponent.s_LogText += "\n" + i + "----" + FromPath + "aaa";
                        }
                        else
                        {
                            DebugComponent.s_LogText += "\n" + i + "----" + FromPath + "cccc";
                        }
                    }
                    else
                    {
                        DebugComponent.s_LogText += "\n" + i + "----" + FromPath + "cccc";
                    }
                    www.Dispose();
                }
            }
        }
        // Set after the loop whatever each bundle's outcome, so waiters are released even when
        // downloads fail.
        m_bIsDone = true;
        yield return 1.0f;
    }
}
