/*
 * Sends "Receive_Msg" to the target object once, when the scene starts.
 */
using UnityEngine;

public class Test:MonoBehaviour
{
    public GameObject m_ObjTarget;
    private void Start()
    {
        m_ObjTarget.SendMessage("Receive_Msg");
    }

    private void Update()
    {
        
    }
}
