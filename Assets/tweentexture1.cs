/*
 * Gives static access, through mee, to an object that tweenagain shakes sideways.
 */
using UnityEngine;

public class tweentexture1 : MonoBehaviour {

    public static tweentexture1 mee;
    public void Start()
    {
        mee = this;
    }

    public void tweenagain()
    {
        // This fade runs again on each cycle, because tweenagain2 calls tweenagain back.
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0.4, "time", 0.001, "delay", 1));

        // tweenagain and tweenagain2 call each other on completion, moving 0.1 in x back and forth
        // without end.
        iTween.MoveTo(this.gameObject, iTween.Hash("x", transform.position.x + 0.1f, "time", 0.02f, "delay", 0.001, "easetype", "easeOutExpo", "OnComplete", "tweenagain2"));
    }

    void tweenagain2()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("x", transform.position.x - 0.1f, "time", 0.02f, "delay", 0.001, "easetype", "easeOutExpo", "OnComplete", "tweenagain"));
    }
}
