/*
 * Drives two turret arms from the arrow keys. Holding right or left ramps a per-side timer that
 * sets that arm's tilt. Holding up fires one bullet from each arm once the cooldown has run out
 * and the SpaceShip's Health shows bullets left.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{
    public float angle;
    public float smooth;
    public float tiltAngle;
    public int direction;
    public GameObject right;
    public GameObject left;
    public float tiltR;
    public float tiltL;
    public float timerR;
    public float timerL;
    public Rigidbody2D bullet;
    public GameObject spannerL;
    public GameObject spannerR;
    public GameObject parent;

    public float ShotInterval;
    /// <summary>
    /// Holds the inspector value of ShotInterval, copied in Start before Update counts it down, and
    /// restores the cooldown after each shot.
    /// </summary>
    float resetInterval;

    // Start is called before the first frame update
    void Start()
    {
        smooth = 5;
        tiltAngle = 70;
        direction = -1;
        resetInterval = ShotInterval;

    }

    // Update is called once per frame
    void Update()
    {
        ShotInterval -= Time.deltaTime;
        if (ShotInterval < 0){
            if (Input.GetKey("up") &&  GameObject.Find("SpaceShip").GetComponent<Health>().bullets >0) {
                fire();
                ShotInterval = resetInterval;

            }
        }

        // timerR climbs 0.5 per second toward 1 while right is held and eases back at 0.6 per
        // second otherwise, so a full tilt takes about two seconds.
        if (Input.GetKey("right") && timerR < 1){
            timerR += 0.5f * Time.deltaTime;

        }
        else if (timerR > 0){
            timerR -= 0.6f *Time.deltaTime;

        }
        // With tiltAngle 70 and direction -1, timerR 0.5 gives tiltR -35.
        tiltR = timerR*tiltAngle*direction;


        if (Input.GetKey("left") && timerL > -1){
            timerL -= 0.5f*Time.deltaTime;
            
        }
        else if (timerL < 0){
                timerL += 0.6f*Time.deltaTime;
            }
        
        tiltL = timerL*tiltAngle*direction;

        turn(left,tiltL);
        turn(right,tiltR);
    }
    void turn(GameObject go, float tilt){
        // The -90 offset makes zero tilt point the arm along -90 degrees, so tilt -35 aims at
        // -125.
        Quaternion target = Quaternion.Euler(0,0,tilt-90);
        go.transform.localRotation = Quaternion.Slerp(go.transform.localRotation, target,Time.deltaTime*smooth);
    }

    void fire(){
        Instantiate(bullet,spannerL.transform.position, left.transform.rotation);
        // Both shots take from the same Health, so one volley costs 2.
        GameObject.Find("SpaceShip").GetComponent<Health>().bullets -=2;

        Instantiate(bullet,spannerR.transform.position, right.transform.rotation);
    }
}
