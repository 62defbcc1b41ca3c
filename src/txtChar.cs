/*
 * Shows two tutorial dialogs and counts key presses to close them. The main tutorial appears two
 * seconds after start and closes after five presses. The black dialog opens on contact with an
 * object tagged "Oven" and closes after two presses. A dialog is shown by moving it to z 0 and
 * hidden by moving it to z 20000, and each one's PlayerPrefs flag stops it from showing again.
 */
using UnityEngine;

public class txtChar : MonoBehaviour
{
    public GameObject tutorial;
    public GameObject tutorialBlack;
    public GameObject port1;
    public GameObject port2;
    /// <summary>
    /// Both dialogs share this press counter, so each show or close sets it back to zero.
    /// </summary>
    int cont;
    
    

    float elapsed;
    // Start is called before the first frame update
    void Start()
    {   cont = 0;
        elapsed = 0;
        // Setting both flags to 1 here makes each dialog show again whenever this component
        // starts.
        PlayerPrefs.SetInt("tutorial",1);
        PlayerPrefs.SetInt("tutorialBlack",1);
        
        
        
    }

    // Update is called once per frame
    void Update()
    {    
        elapsed +=Time.deltaTime;
        // Presses made before the tutorial appears still count toward its five.
        if (Input.anyKeyDown){
            cont++;

        }
        Debug.Log(elapsed);
        if (tutorialBlack.GetComponent<Dialog>().on && cont >= 2){
            PlayerPrefs.SetInt("tutorialBlack",0);
            cont = 0;
            // The black dialog is placed at the tutorial's x and y, not its own.
            tutorialBlack.GetComponent<RectTransform>().position = new Vector3(tutorial.GetComponent<RectTransform>().position.x,tutorial.GetComponent<RectTransform>().position.y,20000);
            tutorialBlack.GetComponent<Dialog>().on = false;
        }
        if (PlayerPrefs.GetInt("tutorial") == 1 && elapsed>=2){
            tutorial.GetComponent<RectTransform>().position = new Vector3(tutorial.GetComponent<RectTransform>().position.x,tutorial.GetComponent<RectTransform>().position.y,0);
            tutorial.GetComponent<Dialog>().on = true;
            port1.SetActive(true);

            // This check runs every frame while the flag is 1, and the dialog stays up until the
            // fifth press.
            if (cont >= 5){
                PlayerPrefs.SetInt("tutorial",0);
                
                cont = 0;
                tutorial.GetComponent<RectTransform>().position = new Vector3(tutorial.GetComponent<RectTransform>().position.x,tutorial.GetComponent<RectTransform>().position.y,20000);
                tutorial.GetComponent<Dialog>().on = false;
                port1.SetActive(false);

            }
        }
    }
    void OnTriggerEnter2D(Collider2D other){
        if (other.gameObject.tag == "Oven" && PlayerPrefs.GetInt("tutorialBlack") == 1){
            
            tutorialBlack.GetComponent<Dialog>().on = true;
            cont = 0;
            tutorialBlack.GetComponent<RectTransform>().position = new Vector3(tutorial.GetComponent<RectTransform>().position.x,tutorial.GetComponent<RectTransform>().position.y,0);
            

            // cont was just set to zero, so this closes the dialog at once only when the SpaceShip
            // is missing or has no health left.
            if (cont >= 2 || GameObject.Find("SpaceShip") == null || GameObject.Find("SpaceShip").GetComponent<Health>().HealthPoints <= 0){
                
                PlayerPrefs.SetInt("tutorialBlack",0); 
                cont = 0;
                tutorialBlack.GetComponent<RectTransform>().position = new Vector3(tutorial.GetComponent<RectTransform>().position.x,tutorial.GetComponent<RectTransform>().position.y,20000);
                tutorialBlack.GetComponent<Dialog>().on = false;
            }
        }
    }

}
