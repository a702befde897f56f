/*
 * Component that holds a single string Key on its GameObject.
 */
using UnityEngine;

public class UI_Prefab : MonoBehaviour
{
    public string Key;
}
