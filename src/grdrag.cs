/*
 * Moves the paddle by the first touch's drag, scaled by the static a. Inside x between -7.5 and
 * 7.5 and y between -12.7 and 0.19751, the rigidbody moves freely. Outside that box, a drag is
 * applied only when it points back inward across the first edge that matches.
 */
using UnityEngine;

public class grdrag : MonoBehaviour {
	public static float a=0.02f;
	public float upd=-2.08f;
	// Use this for initialization
	void Start () {
		// 0.02 on a 480-pixel-wide screen, scaled to this one.
		a = 0.02f * 480 / Screen.width;
		// Other scripts find the paddle by this name; destroy uses it to play the pop sound.
		gameObject.name = "greenpaddle";
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
		if (Input.touchCount > 0) {

			Vector3 deln;
			// deltaPosition is in pixels, and its z becomes 0; on a 960-wide screen a is 0.01, so
			// a 100-pixel drag moves 1 unit.
			deln = Input.GetTouch(0).deltaPosition;
			if( gameObject.transform.position.y < .19751) {
				if (gameObject.transform.position.y > -12.7) {
					if (gameObject.transform.position.x < 7.5){
						if (gameObject.transform.position.x > -7.5){
							// Only this free case uses MovePosition; the edge cases use
							// Transform.Translate, which moves along the object's local axes.
							this.GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + deln*a);
						}else {

							// Edges are tested top, bottom, right, then left, and only the first
							// match decides. At x=8, y=-1 the top test (y >= -2.08) wins, so only
							// a drag with no upward part is applied, even though x is past the
							// right edge.
							if (gameObject.transform.position.y >= upd){
								if (Vector2.Dot(deln, Vector2.up) <=0){
									gameObject.transform.Translate(deln*a);
								}
								
							}else if (gameObject.transform.position.y <=  -12.7){
								if (Vector2.Dot(deln, Vector2.up)>= 0){
									gameObject.transform.Translate(deln*a);
								}
								
							}else if(gameObject.transform.position.x>=7.5) {
								if (Vector2.Dot(deln, Vector2.right) <=0){
									gameObject.transform.Translate(deln*a);
								}
								
							}else if (gameObject.transform.position.x <= -7.5 ){
								if (Vector2.Dot(deln, Vector2.right)>= 0){
									gameObject.transform.Translate(deln*a);
								}
								
							}
							
						}
					}else {
						
						// Same edge rules, reached when x >= 7.5.
						if (gameObject.transform.position.y >= upd){
							if (Vector2.Dot(deln, Vector2.up) <=0){
								gameObject.transform.Translate(deln*a);
							}
							
						}else if (gameObject.transform.position.y <=  -12.7){
							if (Vector2.Dot(deln, Vector2.up)>= 0){
								gameObject.transform.Translate(deln*a);
							}
							
						}else if(gameObject.transform.position.x>=7.5) {
							if (Vector2.Dot(deln, Vector2.right) <=0){
								gameObject.transform.Translate(deln*a);
							}
							
						}else if (gameObject.transform.position.x <= -7.5 ){
							if (Vector2.Dot(deln, Vector2.right)>= 0){
								gameObject.transform.Translate(deln*a);
							}
							
						}
						
					}
				}else {
					
					// Same edge rules, reached when y <= -12.7.
					if (gameObject.transform.position.y >= upd){
						if (Vector2.Dot(deln, Vector2.up) <=0){
							gameObject.transform.Translate(deln*a);
						}
						
					}else if (gameObject.transform.position.y <=  -12.7){
						if (Vector2.Dot(deln, Vector2.up)>= 0){
							gameObject.transform.Translate(deln*a);
						}
						
					}else if(gameObject.transform.position.x>=7.5) {
						if (Vector2.Dot(deln, Vector2.right) <=0){
							gameObject.transform.Translate(deln*a);
						}
						
					}else if (gameObject.transform.position.x <= -7.5 ){
						if (Vector2.Dot(deln, Vector2.right)>= 0){
							gameObject.transform.Translate(deln*a);
						}
						
					}
					
				}
			}else {
				
				// Reached when y >= 0.19751; with the default upd of -2.08, the top rule always
				// applies here. Between upd and 0.19751 with x inside the limits, movement is
				// free, so the paddle can rise past upd before this rule takes over.
				if (gameObject.transform.position.y >= upd){
					if (Vector2.Dot(deln, Vector2.up) <=0){
						gameObject.transform.Translate(deln*a);
					}
					
				}else if (gameObject.transform.position.y <=  -12.7){
					if (Vector2.Dot(deln, Vector2.up)>= 0){
						gameObject.transform.Translate(deln*a);
					}
					
				}else if(gameObject.transform.position.x>=7.5) {
					if (Vector2.Dot(deln, Vector2.right) <=0){
						gameObject.transform.Translate(deln*a);
					}
					
				}else if (gameObject.transform.position.x <= -7.5 ){
					if (Vector2.Dot(deln, Vector2.right)>= 0){
						gameObject.transform.Translate(deln*a);
					}
					
				}
				
			}
			
		}
	
	}
}
