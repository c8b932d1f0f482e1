/*
 * Holds a leaderboards object reference; its Awake and OnClick handlers do nothing.
 */
using UnityEngine;

public class leadersClick : MonoBehaviour
{
    public GameObject leaderboards;

    void Awake()
    {
    }

    void OnClick()
    {
    }
}
