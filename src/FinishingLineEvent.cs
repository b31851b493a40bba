/*
 * A finish-line trigger. Each collider tagged "puppet" that enters or stays inside it tells its
 * NpcPuppet that the line was reached, and NpcPuppet acts only on the first such call.
 */
using UnityEngine;

public class FinishingLineEvent : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider Obj)
    {
        if (Obj.tag == "puppet")
        {
            Obj.GetComponent<NpcPuppet>().OnGetFinishingLine();
        }
    }

    void OnTriggerStay(Collider Obj)
    {
        if (Obj.tag == "puppet")
        {
            Obj.GetComponent<NpcPuppet>().OnGetFinishingLine();
        }
    }
}
