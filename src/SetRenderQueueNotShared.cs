/// <summary>
/// Sets render queues on this object's own material instances, which Unity creates when material or
/// materials is first read, so shared materials stay as they are. Start gives the main material
/// queue and then gives each index both arrays cover queues[i]. A null queues array skips all of
/// it.
/// </summary>
[UnityEngine.AddComponentMenu("Effects/SetRenderQueue")]
[UnityEngine.RequireComponent (typeof(UnityEngine.Renderer))]
public class SetRenderQueueNotShared : UnityEngine.MonoBehaviour
{
/// The queue for the renderer's material.
public int queue;
/// An array of queues to set for the sharedMaterials array.
public  int[] queues;
     
protected void Start ()
{
    OnSetRenderQueue();
}
protected  void OnSetRenderQueue ()
{
		if (!gameObject.GetComponent<UnityEngine.Renderer>() || !gameObject.GetComponent<UnityEngine.Renderer>().material || queues == null)
            return;

        gameObject.GetComponent<UnityEngine.Renderer>().material.renderQueue = queue;

        int i = 0;
		while (i < queues.Length && i < gameObject.GetComponent<UnityEngine.Renderer>().materials.Length)
        {
           gameObject.GetComponent<UnityEngine.Renderer>().materials[i].renderQueue = queues[i];
            i++;
        }
}
}
