/*
 * Reports false only when Unity says no network is reachable.
 */
using UnityEngine;

internal class NetCheck
{

   static public bool CheckNet()
    {
        if(Application.internetReachability == NetworkReachability.NotReachable)
            return false;
        else
            return true;
     }




}
