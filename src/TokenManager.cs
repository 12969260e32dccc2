/*
 * Animates small fame, gambler and coin icons across the in-game canvas, using a pool of reusable
 * Token objects. Start fills the pool with three of each kind and must run before any Animate
 * call. Each Animate method takes an idle token of its kind, or makes a new one and pools it, then
 * sets its path and puts it on the active list. Update moves every active token each frame. When a
 * token's one-second trip ends, Update hides it and drops it from the active list so it can be
 * taken again.
 */
using System.Collections.Generic;
using UnityEngine;

public class TokenManager
{
   const string FAME_TOKEN_PATH = "Prefabs/GameUI/Fame";
   const string GAMBLER_TOKEN_PATH = "Prefabs/GameUI/Gambler";
   const string COIN_TOKEN_PATH = "Prefabs/GameUI/Coin";

   /// <summary>
   /// Every token ever made; a token counts as free when its object is inactive.
   /// </summary>
   List<Token> TokenPool;
   List<Token> ActiveTokenList = new List<Token>();

   public TokenManager()
   {

   }

   private static readonly TokenManager instance = new TokenManager();

   public static TokenManager Instance
   {
      get
      {
         return instance;
      }
   }

   public void Start()
   {
      TokenPool = new List<Token>();
      GenerateInitialTokens();
   }

   public void Update()
   {
      if (ActiveTokenList.Count > 0)
      {
         for (int i = 0; i < ActiveTokenList.Count; i++)
         {
            ActiveTokenList[i].Update();
            if (ActiveTokenList[i].Finished)
            {
               // Finished is cleared so the token starts its next trip unfinished.
               ActiveTokenList[i].Finished = false;
               ActiveTokenList[i].TokenObj.SetActive(false);
               // Stepping i back after Remove keeps the token that slides into slot i from being
               // skipped.
               ActiveTokenList.Remove(ActiveTokenList[i]);
               i--;
            }
         }
      }
   }

   public void AnimateFameToken(Vector3 origin, Vector3 destination)
   {
      Token token = AnimateToken(Token.Type.Fame, FAME_TOKEN_PATH);

      token.SetPath(origin, destination);
      // Token.Update rewrites the offsets each frame, so this position only holds until the first
      // update.
      token.TokenObj.transform.position = origin;
   }

   public void AnimateGamblerToken(Vector3 origin, Vector3 destination)
   {
      Token token = AnimateToken(Token.Type.Gambler, GAMBLER_TOKEN_PATH);

      token.SetPath(origin, destination);
      token.TokenObj.transform.position = origin;
   }

   public void AnimateCoinToken(Vector3 origin, Vector3 destination)
   {
      Token token = AnimateToken(Token.Type.Coin, COIN_TOKEN_PATH);

      token.SetPath(origin, destination);
      token.TokenObj.transform.position = origin;
   }

   void GenerateInitialTokens()
   {
      for (int i = 0; i < 3; i++)
      {
         TokenPool.Add(new Token(FAME_TOKEN_PATH, Token.Type.Fame));
         TokenPool.Add(new Token(GAMBLER_TOKEN_PATH, Token.Type.Gambler));
         TokenPool.Add(new Token(COIN_TOKEN_PATH, Token.Type.Coin));
      }
   }

   /// <summary>
   /// Returns a token that is already active and listed. A new token is also added to the pool so
   /// later calls can reuse it.
   /// </summary>
   Token AnimateToken(Token.Type type, string path)
   {
      bool found = false;
      Token token = null;

      if (TokenPool.Count > 0)
      {
         for (int i = 0; i < TokenPool.Count; i++)
         {
            if (!TokenPool[i].TokenObj.activeSelf && TokenPool[i].TokenType == type)
            {
               token = TokenPool[i];
               token.TokenObj.SetActive(true);
               found = true;
               break;
            }
         }
      }

      if (!found)
      {
         token = new Token(path, type);
         token.TokenObj.transform.SetParent(GameObject.Find("InGameCanvas").transform);
         token.TokenObj.SetActive(true);
         TokenPool.Add(token);
      }

      ActiveTokenList.Add(token);

      return token;
   }
}

public class Token
{
   public GameObject TokenObj;
   public bool Finished;
   public Type TokenType;

   private Vector3 m_Origin;
   private Vector3 m_Destination;

   private float m_Timer;

   private RectTransform m_Rect;

   private float m_Size;

   public enum Type
   {
      Fame,
      Gambler,
      Coin
   }

   /// <summary>
   /// Each token is parented under the object named InGameCanvas and starts hidden, which marks it
   /// free in the pool.
   /// </summary>
   public Token(string path, Type type)
   {
      TokenObj = Object.Instantiate(Resources.Load(path)) as GameObject;
      TokenType = type;
      Finished = false;
      m_Rect = TokenObj.GetComponent<RectTransform>();
      TokenObj.transform.SetParent(GameObject.Find("InGameCanvas").transform);
      m_Size = 18.7f * Screen.width / 1375;
      m_Rect.offsetMin = Vector2.zero;
      m_Rect.offsetMax = Vector2.zero;
      TokenObj.SetActive(false);
   }

   public void Update()
   {
      // The timer is the Lerp factor, so each trip lasts one second, and Vector3.Lerp clamps the
      // factor to 1 on the last frame.
      m_Timer += Time.deltaTime;
      Vector3 lerpPos = Vector3.Lerp(m_Origin, m_Destination, m_Timer);
      // Shifts screen coordinates to offsets from the screen centre: on a 1920x1080 screen the
      // point (960, 540) becomes (0, 0).
      lerpPos = new Vector3(lerpPos.x - Screen.width * 0.5f, lerpPos.y - Screen.height * 0.5f, 0);
      m_Rect.offsetMin = new Vector2(lerpPos.x, lerpPos.y);
      m_Rect.offsetMax = new Vector2(lerpPos.x, lerpPos.y);
      if (m_Timer >= 1)
      {
         m_Timer = 0;
         Finished = true;
      }
   }

   /// <summary>
   /// Resets the timer so a reused token starts again from origin.
   /// </summary>
   public void SetPath(Vector3 origin, Vector3 destination)
   {
      m_Origin = origin;
      m_Destination = destination;
      m_Timer = 0f;
   }
}
