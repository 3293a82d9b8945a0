/*
 * Unity component with Start and Update callbacks that perform no work.
 */
using UnityEngine.Advertisements;
using UnityEngine;

public class AdsHandler2 : MonoBehaviour
{
    private void Start(){
        
    }

    private void Update()
    {
        
    }
}
