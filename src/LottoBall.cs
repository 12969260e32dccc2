/*
 * One physical lotto ball: setType stores its number and loads the matching sprite. Contact with
 * "AirOn" pushes it upward, and contact with "BallPickedCollider" reports its number to
 * LottoPicker and destroys it.
 */
using UnityEngine;

public class LottoBall : MonoBehaviour
{
    int m_Type;

    private Vector3 m_ballVel;


    // Use this for initialization
    public void setType(int type)
    {
        m_Type = type;

        string spritePath = "Prefabs/GameUI/Lotto/Lotto_" + type;
        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(spritePath);
    }

    // Update is called once per frame
    void Update()
    {

        //make the ball go at a nice speed
        m_ballVel = GetComponent<Rigidbody2D>().velocity;
        // A speed above 10 is reset to 5 in the same direction.
        if (m_ballVel.magnitude > 10)
        {
            GetComponent<Rigidbody2D>().velocity = m_ballVel.normalized * 5;
        }




    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "AirOn")
        {
            // The roll is 0–99, so y is 0 to 0.99; normalizing gives a force of 800 upward, except
            // a roll of 0, which leaves a zero vector and no push.
            Vector3 push = new Vector3(0, Random.Range(0, 100) / 100.0f, 0);

            push = push.normalized * 800;

            GetComponent<Rigidbody2D>().AddForce(push);
        }

        if (collision.gameObject.name == "BallPickedCollider")
        {
            LottoPicker picker = FindObjectOfType(typeof(LottoPicker)) as LottoPicker;

            picker.Picked(m_Type);
            Destroy(this.gameObject);
        }
    }

}
