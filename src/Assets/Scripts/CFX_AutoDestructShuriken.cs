/*
 * Polls the attached particle system every half second; once no particles remain alive, including
 * children, it deactivates or destroys its game object, then stops polling.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;

    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            if (!GetComponent<ParticleSystem>().IsAlive(true))
            {
                if (OnlyDeactivate)
                { gameObject.SetActive(false); }
                else
                { GameObject.Destroy(gameObject); }
                break;
            }
        }
    }
}
