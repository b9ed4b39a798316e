/*
 * Computes a button scale factor through a chain of static helpers that pass results through
 * shared static fields, so buttoncalculations must run before zval or ydashval are read.
 */
using UnityEngine;

class Guitexscale: MonoBehaviour {
	
	private static float xval;
	private static float xdashval;
	public static float ydashval;
	public static float zval;
	
	private static void xfun (float buttonwidth, float buttonheight){
		xval = buttonwidth/buttonheight; 
	}
	
	private static void xdashfun(float buttonwidth,float pageres,float minscreen){
		xdashval = (buttonwidth * minscreen)/pageres;
	}
	
	private static void ydashfun (float minscreen,float xdashval){
		ydashval = minscreen/xdashval;
	}
	
	private static void zfun(){
		zval = xval * ydashval;
	}
	/// <summary>
	/// Example: width 200, height 100, pageres 1000, minscreen 500 gives xval 2, xdashval 100,
	/// ydashval 5, zval 10.
	/// </summary>
	public static void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen){
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun ();
	}
}
