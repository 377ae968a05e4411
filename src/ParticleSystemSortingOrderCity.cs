/*
 * On start, sets the renderer of this object's particle system to sorting order 3100.
 */
using UnityEngine;

public class ParticleSystemSortingOrderCity : MonoBehaviour
{
    void Start()
    {
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 3100;
    }
    
}
