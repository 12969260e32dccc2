/*
 * Drives one pinball of a Pachinko shot. Each frame it pushes a ball that has stopped moving. When
 * it hits a Floor-tagged object, it maps the floor's name to a box number, destroys itself and
 * reports the box and its BallValue to Pachinko.Instance. SetBallColor picks the sprite that
 * matches BallValue.
 */
using UnityEngine;
using UnityEngine.UI;


public class Pachinko_Ball : MonoBehaviour
{
   /// <summary>
   /// Member values equal ball values, so Pachinko casts ints from its ball list straight to this
   /// type.
   /// </summary>
   public enum ballType{ ball_1 = 1, ball_50 = 50, ball_100 = 100, ball_500 = 500, ball_1000 = 1000, ball_5000 = 5000, ball_10000 = 10000, ball_50000 = 50000 }; 
    
    Vector2 prev_pos = new Vector2(0,0);
    /// <summary>
    /// Counts consecutive frames with an unchanged local x and y; reset to zero as soon as the ball
    /// moves.
    /// </summary>
    int stopStep;

    public int BallValue = 0;

    private void Update()
    {
        Vector3 ballCurrentPos = transform.localPosition; 
        
        if (prev_pos.x == ballCurrentPos.x && prev_pos.y == ballCurrentPos.y){
            stopStep++;
            	// After more than 10 still frames, a force of (30,30) is added every frame until
            	// the position changes.
            	if (stopStep >10){
				GetComponent<Rigidbody2D>().AddForce(new Vector2(30,30));
			}
        }
        else 
            stopStep = 0;
        
        prev_pos = new Vector2(ballCurrentPos.x, ballCurrentPos.y);
    }

    void OnCollisionEnter2D(Collision2D other){
        // sending this ball back to manager if its in a win zone
        if(other.transform.tag == "Floor"){
            int box = 0;
            // Jackpot, Gold, Silver, Bronze and Lose map to boxes 5 down to 1; any other Floor
            // name leaves box 0.
            switch(other.transform.name){
                case "Jackpot":
                    box = 5;
                    break;
                case "Gold":
                    box = 4;
                    break;
                case "Silver":
                    box = 3;
                    break;
                case "Bronze":
                    box = 2;
                    break;
                case "Lose":
                    box = 1;
                    break;
            }

            // Destroy takes effect at the end of the frame, so the report below still runs.
            Destroy(this.gameObject);
            Pachinko.Instance.BallInGoal(box, BallValue);
        }
    }

    public void SetBallColor(){
        // Values other than the eight listed leave the current sprite unchanged.
        switch(this.BallValue){
            case 1:
                this.GetComponent<SpriteRenderer>().sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_1);
                break;
            case 50:
                this.GetComponent<SpriteRenderer>().sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_50);
                break;
            case 100:
                this.GetComponent<SpriteRenderer>().sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_100);
                break;
            case 500:
                this.GetComponent<SpriteRenderer>().sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_500);
                break;
            case 1000:
                this.GetComponent<SpriteRenderer>().sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_1000);
                break;
            case 5000:
                this.GetComponent<SpriteRenderer>().sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_5000);
                break;
            case 10000:
                this.GetComponent<SpriteRenderer>().sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_10000);
                break;
            case 50000:
                this.GetComponent<SpriteRenderer>().sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_50000);
                break;
        }
    }
}
