/*
 * Scrolls this object's main texture while a shared GameManager flag is on. Down(i) turns
 * scrolling on, with i setting the Y direction, and Up turns it off.
 */
using UnityEngine;

public class MoveTextureUV : MonoBehaviour {

   
    public float y;
    public float x=0.5f;
    public float direction;

    private Renderer rend;

    // Use this for initialization
    void Start () {
        rend = GetComponent<Renderer>();
        GameManager.Instance.textureMove = false;
	}
	
	// Update is called once per frame
	void Update () {
       
        // Offsets come from total game time, so resuming jumps to where steady scrolling would be;
        // x = 0.5 at 4 s gives offsetX 2.
        float offsetX = Time.time * x;
        float offsetY = Time.time * y * direction;
        if (GameManager.Instance.textureMove)
        {
            rend.material.mainTextureOffset = new Vector2(offsetX, offsetY);
        }

    }

    public void Down(int i)
    {
       
        direction = i;
        GameManager.Instance.textureMove = true;
        
    }

    public void Up()
    {
        GameManager.Instance.textureMove = false;
    }
}
