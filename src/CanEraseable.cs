/*
 * Provides a sprite surface that the player can scratch away or paint in. Start copies the
 * sprite's texture, or makes a nearly transparent white texture the size of coverTex when there is
 * no sprite, into a working texture, shows that texture instead, and then calls the subclass hook
 * Before_Drawn. Each frame that Check_bool allows, while clearing or filling is enabled and not
 * yet finished, Update turns the pointer (or pen) position into texture pixels. It then edits a
 * band along the segment from the previous point to this one. After each stroke a sparse grid of
 * sample pixels decides completion, and Finish_Clear or Finish_Fill is called. setCanClear and
 * setCanFill reset the finished flag and seed the stroke start.
 */
using UnityEngine;

public abstract class CanEraseable : MonoBehaviour {

	/// <summary>
	/// Brush radius in texture pixels; it widens the edited box and the capsule around each stroke
	/// segment.
	/// </summary>
	public int R = 30;
	public Texture2D coverTex;
	public bool canClear = false;
	public bool canFill = false;
	public GameObject pen;

	/// <summary>
	/// Offset added to the pointer position in Update only, before it is turned into pixels.
	/// </summary>
	Vector3 adjust;

	SpriteRenderer render;

	Texture2D eraseTex;

	public Texture2D currentTex;

	bool isClear;
	bool isFill;



	/// <summary>
	/// Stroke segment ends in texture pixel coordinates; Update moves to into from after each edit
	/// so that strokes join up.
	/// </summary>
	Vector3 from;
	Vector3 to;

	public abstract void Before_Drawn ();
	/// <summary>
	/// Gate checked first in every Update; while it returns false, nothing is drawn.
	/// </summary>
	public abstract bool Check_bool ();
	public abstract void Finish_Fill ();
	public abstract void Finish_Clear ();


	void Start(){


		render = GetComponent<SpriteRenderer>();


		// With no sprite, the surface starts almost invisible (alpha 0.002) so that fill mode can
		// paint coverTex onto it.
		if(render.sprite == null && coverTex!=null)
		{
			currentTex = new Texture2D(coverTex.width,coverTex.height);
			for(int i = 0 ; i < coverTex.width ; i++)
			{
				for(int  j = 0 ; j < coverTex.height ; j++)
				{
					currentTex.SetPixel(i,j,new Color(1.0f,1.0f,1.0f,0.002f));
				}
			}
			currentTex.Apply ();
		}else{
			currentTex = render.sprite.texture;
		}



		if(eraseTex == null)
		{
			eraseTex = new Texture2D(currentTex.width,currentTex.height);
		}


		// Drawing edits only this copy, and currentTex is left unchanged.
		eraseTex.SetPixels(currentTex.GetPixels());
		eraseTex.Apply ();

	
		// The centre pivot and the default 100 pixels per unit match the world-to-pixel math used
		// below.
		render.sprite = Sprite.Create (eraseTex,new Rect(0,0,currentTex.width,currentTex.height),new Vector2(0.5f,0.5f));



		Before_Drawn ();
	}

	public void  setAdjust(Vector3 v){
		adjust = v;
	}

	public void setCoverText(Texture2D cover){
		coverTex = cover;
	}

	public void setCanClear(bool bo){
		canClear = bo;
		if(bo){
			isClear = false;
		}
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if(pen!=null)
			pos = pen.transform.position;
		
		
		pos -= transform.position;
		// World offset times 100 gives pixels, measured from the texture centre and shifted by
		// half the brush; e.g. x 0.5, width 512, R 30 gives 50 + 256 - 15 = 291.
		int x = (int)(pos.x * 100) + eraseTex.width / 2 - R / 2;

		int y = (int)(pos.y * 100) + eraseTex.height / 2 - R / 2;

		from.x = x;
		from.y = y;
	}

	public void setCanFill(bool bo){
		canFill = bo;
		if(bo){
			isFill = false;
		}

		
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if(pen!=null)
			pos = pen.transform.position;
		
		
		pos -= transform.position;
		int x = (int)(pos.x * 100) + eraseTex.width / 2 - R / 2;
		
		int y = (int)(pos.y * 100) + eraseTex.height / 2 - R / 2;
		
		from.x = x;
		from.y = y;
	}



	public  void setFrom(Vector3 v){
		from = v;
	}

	void Update () {
		if(!Check_bool() )
			return;
		// Drawing continues only while an enabled mode has not yet reported completion.
		if((canClear && !isClear) || (canFill && !isFill)){
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(pen!=null)
				pos = pen.transform.position;
		
		
			pos -= transform.position;
			pos += adjust;
			int x = (int)(pos.x * 100) + eraseTex.width / 2 - R / 2;

			int y = (int)(pos.y *100) + eraseTex.height / 2 - R / 2;



			to.x = x;
			to.y = y;


		

			// The box is the stroke bounds widened by R and clamped to the texture.
			int y0 = (int)Mathf.Clamp(Mathf.Min(from.y, to.y) - R, 0.0f, eraseTex.height);
			int x0 = (int)Mathf.Clamp(Mathf.Min(from.x, to.x) - R, 0.0f, eraseTex.width);
			float y1 = Mathf.Clamp(Mathf.Max(from.y, to.y) + R, 0.0f, eraseTex.height);
			float x1 = Mathf.Clamp(Mathf.Max(from.x, to.x) + R, 0.0f, eraseTex.width);
			// For example, from.x 100, to.x 120 and R 30 give x0 70, x1 150 and w 80.
			int w = (int)(x1 - x0);
			int h = (int)(y1 - y0);

			// The test is against (R+1) squared, e.g. R 30 gives 961.
			float squaredRadius = (R+1)*(R+1);

			Color[] cs = eraseTex.GetPixels(x0, y0, w, h);
			// In clear mode the read pixels are also the source; in fill mode the source is the
			// same region of coverTex, which must be at least as large.
			Color[] mycs = cs;
			if(canFill){
				mycs = coverTex.GetPixels(x0,y0,w,h);
			}

			Color transparent = new Color(0f,0f,0f,0.002f);

			Vector2 lower = new Vector2(x0, y0);
			for (int i = 0; i < h; ++i)
			{
				for (int j = 0; j < w; ++j)
				{
					Vector2 location = new Vector2(j, i) + lower;
					
					
					Vector2 pixelCenter = location + new Vector2(0.5f, 0.5f);
				
					// Distance from the pixel centre to the nearest point of the stroke segment,
					// so every pixel within the capsule of radius R+1 is edited.
					float dsqr = (pixelCenter - NearestPointStrict(from, to, pixelCenter)).sqrMagnitude;
					if (dsqr > squaredRadius)
					{
					
						continue;
					}

					if(canFill){
						// Fill copies each cover pixel that has any alpha and writes
						// near-transparent black where the cover is fully transparent.
						if(mycs[i * w + j].a!=0){
							cs[i * w + j] = mycs[i * w + j];
						
						}else{
							cs[i * w + j] = transparent;
						}
					
					}else if(canClear){
						dsqr = GaussFalloff(Mathf.Sqrt(dsqr),R);
						if(dsqr>0){
						
						
						}else {
							
							transparent = cs[i * w + j];
						}
						cs[i * w + j] = transparent;		
					}
				
				}
			}	
			eraseTex.SetPixels(x0, y0, w, h, cs);
			
			eraseTex.Apply();
			
			// The next frame's segment starts where this one ended, so fast moves leave no gaps.
			from = to;

			// Only one completion check runs per frame, and clear is checked first.
			if(!isClear && canClear){
				checkClear();
			}else if(!isFill && canFill){
				checkFill();
			}

		}
	}

	public void clearEraseTex(){
		// Every pixel is set to near-transparent white, the same colour that Start uses for a
		// blank surface.
		Color transparent = new Color(1.0f,1.0f,1.0f,0.002f);
		
		for (int i = 0; i < eraseTex.height; ++i){
			for (int j = 0; j < eraseTex.width; ++j){
				
				eraseTex.SetPixel(j,i,transparent);
			}
		}
		eraseTex.Apply();
	}

	public bool checkClear(){
		// Samples every tenth of the width and height; e.g. 512 wide gives a step of 51 and
		// columns 0, 51, … 510. Any sample with alpha above 0.02 means the surface is not clear.
		int ww = eraseTex.width / 10;
		int hh = eraseTex.height / 10;
		isClear =true;
		for (int i = 0; i < eraseTex.width; i+=ww){
			for (int j = 0; j < eraseTex.height; j+=hh){
			if(eraseTex.GetPixel(i,j).a >0.02f)
			{
				isClear = false;
				return false;
			}
			}
		}

		// Once clear, the leftover faint pixels are wiped before the subclass is told.
		clearEraseTex ();
		Finish_Clear ();
		return true;

		
	}
		
	public bool checkFill(){
		
		int ww = eraseTex.width / 10;
		int hh = eraseTex.height / 10;
		
		isFill =true;
		for (int i = 0; i < eraseTex.width; i+=ww){
			for (int j = 0; j < eraseTex.height; j+=hh){
				// Only samples where the cover is visibly opaque must match it exactly; on success
				// the whole cover is copied in.
				if(coverTex.GetPixel(i,j).a >0.02f && eraseTex.GetPixel(i,j) != coverTex.GetPixel(i,j))
				{
					isFill = false;
					return false;
				}
			}
		}
		eraseTex.SetPixels(coverTex.GetPixels());
		eraseTex.Apply();
		Finish_Fill ();
		return true;
		
		
	}



	/// <summary>
	/// Divides by the length, so the caller must pass a nonzero vector; NearestPointStrict checks
	/// this first.
	/// </summary>
	private static Vector2 Normalize(Vector2 p)
	{
		float l = p.magnitude;
		return p / l;
	}
	
	private static float GaussFalloff(float distance, float inRadius)
	{
		// Falls off steeply with distance; e.g. R 30 gives about 0.943 at distance 0 and about
		// 0.0026 at distance 30.
		return Mathf.Clamp01(Mathf.Pow(360.0f, -Mathf.Pow(distance / inRadius, 2.5f) - 0.01f));
	}
	/// <summary>
	/// Closest point on the segment, clamped to its ends; a segment of no length gives its start.
	/// </summary>
	private static Vector2 NearestPointStrict(Vector2 lineStart, Vector2 lineEnd, Vector2 point)
	{
		Vector2 fullDirection = lineEnd - lineStart;
		if(fullDirection.sqrMagnitude == 0)
			return lineStart;
		Vector2 lineDirection = Normalize(fullDirection);
		// Projects onto the unit direction (the divisor is 1), then clamps between 0 and the
		// segment length.
		float closestPoint = (Vector2.Dot(point - lineStart, lineDirection) / Vector2.Dot(lineDirection, lineDirection));
		return lineStart + (Mathf.Clamp(closestPoint, 0.0f, fullDirection.magnitude) * lineDirection);
	}
}
