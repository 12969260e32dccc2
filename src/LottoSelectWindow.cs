/*
 * Lotto selection window whose OnFinish destroys its own GameObject.
 */
using UnityEngine;

public class LottoSelectWindow : MonoBehaviour
{
    void Awake(){
    }

    public void OnFinish()
    {
        Destroy(gameObject);
    }


}
