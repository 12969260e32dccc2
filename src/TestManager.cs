/*
 * MonoBehaviour that drives Poker.Instance from Unity's Start and Update callbacks, and lets
 * non-component code start coroutines through StartCoroutineMethod.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestManager : MonoBehaviour
{
   public TestManager()
   {

   }

   private void Start()
   {
      Poker.Instance.Start();
   }
   
   private void Update()
   {
      Poker.Instance.Update();
   }

   private void FixedUpdate()
   {

   }

   public void StartCoroutineMethod(IEnumerator coroutine)
   {
      StartCoroutine(coroutine);
   }
}
