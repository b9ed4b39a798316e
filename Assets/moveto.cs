/*
 * Walks crowd characters away once a finish count is reached. Start deactivates the object unless
 * Menu.Trainnumber is 1, 4 or 6. Each frame, when Move.finishcount matches the number in the
 * object's tag (character1, character2 or character3), the object loops Z_SUIT2 and moves forward
 * 1.5 units per second. It is then deactivated after destroytime seconds.
 */
using UnityEngine;
using System.Collections;

public class moveto : MonoBehaviour 
{
    int targetpoint = 0;
    public float speed;
    public bool dest1crowd = false;
    public bool dest2crowd = false; 
    public bool dest3crowd = false;
    public float destroytime;
    GameObject takeoff;
    Transform takeoffpassengers;

	void Start () {
        if (Menu.Trainnumber != 1 && Menu.Trainnumber != 4 && Menu.Trainnumber != 6)
            this.gameObject.SetActive(false);

        dest1crowd = false;
        dest2crowd = false;
        dest3crowd = false;
	}
		
    void Update()
    {
        if (Move.finishcount == 1 && this.gameObject.tag == "character1")
        {
            animation["Z_SUIT2"].speed = 1.0f;
            gameObject.animation.Play();
            gameObject.animation.wrapMode = WrapMode.Loop;
            transform.Translate(Vector3.forward * 1.5f * Time.deltaTime);
            // A new coroutine starts on every frame the count matches. The first one to finish
            // deactivates the object, and that stops Update and the other coroutines.
            StartCoroutine(wait());
        }
        if (Move.finishcount == 2)
        {
            if (this.name == "Incha" && this.gameObject.tag == "character2")
                transform.FindChild("default").gameObject.GetComponent<SkinnedMeshRenderer>().enabled = true;
            if (this.gameObject.tag == "character2")
            {
                animation["Z_SUIT2"].speed = 0.75f;
                gameObject.animation.Play();
                gameObject.animation.wrapMode = WrapMode.Loop;
                transform.Translate(Vector3.forward * 1.5f * Time.deltaTime);
                StartCoroutine(wait());
            }
        }
     
        if (Move.finishcount == 3 && this.gameObject.tag == "character3")
        {
            // The animation plays at 0.75 speed here, as it does for character2, while character1
            // plays at 1.0.
            animation["Z_SUIT2"].speed = 0.75f;
            gameObject.animation.Play();
            gameObject.animation.wrapMode = WrapMode.Loop;
            transform.Translate(Vector3.forward * 1.5f * Time.deltaTime);
            StartCoroutine(wait());
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(destroytime);
        if (transform.tag == "character1" || transform.tag == "character2" || transform.tag == "character3")
            this.gameObject.SetActive(false);
    }
}
