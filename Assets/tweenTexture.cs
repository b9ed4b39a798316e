/*
 * Gives static access, through mee, to an object that can be moved away or made to bob.
 */
using UnityEngine;

public class tweenTexture : MonoBehaviour {

    private float yLimit = 0.04f;
    private float moveto;
    private bool moveUp;

    public static tweenTexture mee;

    // Use this for initialization
    void Start()
    {
        mee = this;
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void Relocate()
    {
        // This only moves the object to x = 100. It doesn't stop a bounce that is already running.
        this.transform.position = new Vector3(100.0f, 0, 0);
    }
    public void Fistlevel()
    {       
      
            // After five seconds, tweenY and tweenY2 call each other on completion. Each moves the
            // object 0.2 in y from wherever it is, so it bounces without end.
            Invoke("tweenY", 5.0f);

        if (this.name == "Finger")
        {
            // The object named Finger also fades to 0.4 alpha, in the same five-second wait.
            iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0.4, "time", 0.001, "delay", 5));
        }
    }

    void tweenY()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("y", transform.position.y + 0.2f, "time", 0.03f, "delay", 0, "easetype", "easeOutExpo", "OnComplete", "tweenY2"));
    }
    void tweenY2()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("y", transform.position.y - 0.2f, "time", 0.03f, "delay", 0, "easetype", "easeOutExpo", "OnComplete", "tweenY"));
    }
}
