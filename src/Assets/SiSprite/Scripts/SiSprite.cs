/*
 * Draws a rectangular sprite as a two-triangle mesh cut from a texture atlas. GetAtlas parses a
 * tab-separated map into per-name rectangles and animation data. Update steps through the frame
 * rectangles held in the saAnimation arrays. ResettingMesh turns the current frame into a world
 * size and texture rectangle, which InitializeMesh and CreateMesh then read, so ResettingMesh must
 * run first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;



[System.Serializable]
[ExecuteInEditMode]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[AddComponentMenu("Sprites/SiSprite")]
public class SiSprite : MonoBehaviour
{
	[SerializeField]
	private bool boolAnimate;
	[SerializeField]
	private bool pixelPerfect;

	// Operations with atlas

	/// <summary>
	/// Original atlas material
	/// </summary>
	[SerializeField]
	private Material atlas;
	/// <summary>
	/// Original atlas map
	/// </summary>
	[SerializeField]
	private TextAsset atlasMap;
	/// <summary>
	/// Source atlas map variable
	/// </summary>
	[SerializeField]
	private MultiKeyDictionary<string,string,int> realAtlas;
	/// <summary>
	/// Array size x of animation parts
	/// </summary>
	[SerializeField]
	private int[] saAnimationSizeX;
	/// <summary>
	/// Array size y of animation parts
	/// </summary>
	[SerializeField]
	private int[] saAnimationSizeY;
	/// <summary>
	/// Array position x of animation parts
	/// </summary>
	[SerializeField]
	private int[] saAnimationPosX;
	/// <summary>
	/// Array position y of animation parts
	/// </summary>
	[SerializeField]
	private int[] saAnimationPosY;
	/// <summary>
	/// Array name of animation parts
	/// </summary>
	[SerializeField]
	private string[] saAnimationName;
	/// <summary>
	/// Array index of animation parts
	/// </summary>
	[SerializeField]
	private int[] saAnimationIndex;
	/// <summary>
	/// Current animation size x
	/// </summary>
	[SerializeField]
	private int saThisSizeX;
	/// <summary>
	/// Current animation size y
	/// </summary>
	[SerializeField]
	private int saThisSizeY;
	/// <summary>
	/// Current animation position x
	/// </summary>
	[SerializeField]
	private int saThisPosX;
	/// <summary>
	/// Current animation position y
	/// </summary>
	[SerializeField]
	private int saThisPosY;
	/// <summary>
	/// Current animation name
	/// </summary>
	[SerializeField]
	private string saThisName;
	/// <summary>
	/// Current animation index
	/// </summary>
	[SerializeField]
	private int saThisIndex;
	/// <summary>
	/// Number of animation parts
	/// </summary>
	[SerializeField]
	private int saAnimateCount;
	/// <summary>
	/// Dictionary for summary data
	/// </summary>
	[SerializeField]
	private Dictionary<string, int> thisSprite;
	/// <summary>
	/// Index of current item
	/// </summary>
	[SerializeField]
	private int thisSpriteIndex;
	/// <summary>
	/// Name of current item
	/// </summary>
	[SerializeField]
	private string thisSpriteName;
	/// <summary>
	/// List of atlas item names
	/// </summary>
	[SerializeField]
	private string[] listForSelect;
	[SerializeField]
	private bool lockAtlas;

    [SerializeField]
    private Vector3[] vertices;
    [SerializeField]
    private Vector2[] uv;
    [SerializeField]
    private int[] triangles;

    [SerializeField]
    private Vector2 size = Vector2.one;

    [SerializeField]
    private Vector2 visiblesize = Vector2.one;
    [SerializeField]
    private Vector2 zero = Vector2.one / 2;
    /// <summary>
    /// Texture rectangle in the 0-1 range after ResettingMesh; stays in pixels when no texture is
    /// found.
    /// </summary>
    [SerializeField]
    private Rect textureCoords = Rect.MinMaxRect(0, 0, 1, 1);

    private MeshFilter meshFilter;
	private MeshRenderer meshRenderer;
	private SiSpriteCamera objCamera;

	/// <summary>
	/// Current frame, cycling from 1 to saAnimateCount; slot 0 of the frame arrays is never shown
	/// by Update.
	/// </summary>
	[SerializeField]
	public int animationIndex = 1;
	[SerializeField]
	private float animationFPS = 1;
	private float nextAnimateTime;

                           
    void Awake ()
	{
        meshFilter = GetComponent<MeshFilter>();
		meshRenderer = GetComponent<MeshRenderer>();
	}
  
	void Start ()
	{
		GameObject objCameraSiSprite = GameObject.Find ("Camera");
		if (objCameraSiSprite) 
		{
			objCamera = objCameraSiSprite.GetComponent<SiSpriteCamera>();
		}
	}

	void Update ()
	{
		if ((boolAnimate) && (Time.realtimeSinceStartup > nextAnimateTime))
		{
			// Wraps back to frame 1 after the last, e.g. with 4 frames the order is 1,2,3,4,1.
			animationIndex++;
			if (animationIndex > saAnimateCount)
			{
				animationIndex = 1;
			}
			saThisSizeX = saAnimationSizeX[animationIndex];
			saThisSizeY = saAnimationSizeY[animationIndex];
			saThisPosX  = saAnimationPosX [animationIndex];
			saThisPosY  = saAnimationPosY [animationIndex];
			thisSpriteName = saAnimationName[animationIndex];
			ResettingMesh ();
			InitializeMesh ();
			nextAnimateTime = Time.realtimeSinceStartup + (1 / animationFPS);
		}
   	}

	private string IntToString (int i)
	{
		string src = i.ToString();
		if (i < 10)
		{
			src = "0" + src;
		}
		return src;
	}

	private void GetAtlas ()
	{
		realAtlas = new MultiKeyDictionary<string, string, int>();
		string[] atlasMapArr = atlasMap.text.Split(new string [] {"\n"},StringSplitOptions.None);
		listForSelect = new string[atlasMapArr.Length];	
		for (int i = 1; i < atlasMapArr.Length; i++)
		{
			string[] tempString = atlasMapArr[i].Split(new string [] {"\t"},StringSplitOptions.None);
			if (tempString.Length < 8) break;
			// The MultiKeyDictionary indexer creates the inner dictionary on first use, so no
			// explicit add is needed.
			realAtlas[tempString[0]]["PosX"]      = int.Parse(tempString[1]);
			realAtlas[tempString[0]]["PosY"]      = int.Parse(tempString[2]);
            realAtlas[tempString[0]]["SizeX"]     = int.Parse(tempString[3]);
            realAtlas[tempString[0]]["SizeY"]     = int.Parse(tempString[4]);
			realAtlas[tempString[0]]["OffsetX"]   = int.Parse(tempString[5]);
			realAtlas[tempString[0]]["OffsetY"]   = int.Parse(tempString[6]);
			realAtlas[tempString[0]]["RealSizeX"] = int.Parse(tempString[7]);
			realAtlas[tempString[0]]["RealSizeY"] = int.Parse(tempString[8]);
			listForSelect[i] = tempString[0];
			// Names like "run[2,4]" mark animation frames: frame 2 of 4 is stored as AnimateFrame
			// and AnimateCount.
			Match tempMatch = Regex.Match(tempString[0], "(?<AniPrefix>.*?)\\[(?<AniFrame>.*?),(?<AniFrameCount>.*?)\\]", RegexOptions.IgnoreCase);
			if (tempMatch.Success)
			{
				realAtlas[tempString[0]]["AnimateFrame"] = int.Parse(tempMatch.Groups["AniFrame"].Value);
				realAtlas[tempString[0]]["AnimateCount"] = int.Parse(tempMatch.Groups["AniFrameCount"].Value);
			}
		}
		// Slots never filled, such as slot 0 left by the header, stay null and sort ahead of the
		// names; positions from 2 on then become each name's "Index".
		Array.Sort(listForSelect);
		for (int i = 2; i < listForSelect.Length; i++)
		{
			realAtlas[listForSelect[i]]["Index"] = i;
		}
	}

	private void InitializeMesh()
    {
		if (pixelPerfect)
		{
			// The frame's pixel size is scaled by the camera's aspect and units-per-pixel factors,
			// e.g. 64 × 1 × 0.01 gives 0.64; objCamera must have been found in Start.
			size.x  = NonNormalizedTextureCoords.width * objCamera.toRealAspect * objCamera.toRealResolution;
			size.y  = NonNormalizedTextureCoords.height * objCamera.toRealAspect * objCamera.toRealResolution;
		}
		// The previous mesh is destroyed before a new one is assigned, so repeated rebuilds do not
		// accumulate meshes.
		Destroy(meshFilter.mesh);
		meshFilter.mesh = CreateMesh(size, zero, textureCoords);
    }

	private void ResettingMesh()
	{
			// The visible part is the frame scaled by visiblesize and rounded, kept centered in
			// the frame: a 64-pixel frame at x 128 with visiblesize.x 0.5 shows 32 pixels starting
			// at 144, which becomes 0.32 world units.
			float visibleSizeX = Mathf.Round(saThisSizeX * visiblesize.x);
			float visibleSizeY = Mathf.Round(saThisSizeY * visiblesize.y);
			size = new Vector2(visibleSizeX / 100, visibleSizeY / 100);
			textureCoords = new Rect(saThisPosX + Mathf.Round((saThisSizeX - visibleSizeX) / 2), saThisPosY + Mathf.Round((saThisSizeY - visibleSizeY) / 2), visibleSizeX, visibleSizeY);
			Vector2 textureSize = TextureSize;
			if (textureSize != Vector2.zero) 
			{
				// Dividing by the texture size maps pixels to the 0-1 range, e.g. 144 over a
				// 512-wide texture gives about 0.28.
				textureCoords.xMin = textureCoords.xMin / textureSize.x;
				textureCoords.xMax = textureCoords.xMax / textureSize.x;
				textureCoords.yMin = textureCoords.yMin / textureSize.y;
				textureCoords.yMax = textureCoords.yMax / textureSize.y;
			}
	}

	private Rect NonNormalizedTextureCoords
	{
		get
		{
			// Reverses the division in ResettingMesh to give back pixel coordinates; without a
			// texture the rectangle is returned unchanged.
			Rect src = textureCoords;
			Vector2 textureSize = TextureSize;
			if (textureSize != Vector2.zero) 
			{
				src.xMin = src.xMin * textureSize.x;
				src.xMax = src.xMax * textureSize.x;
				src.yMin = src.yMin * textureSize.y;
				src.yMax = src.yMax * textureSize.y;
			}
			return src;
		}
	}

	private Vector2 TextureSize
	{
		get
		{
			// A zero size signals that no renderer, material or main texture is available; callers
			// then skip converting coordinates.
			if (meshRenderer == null)
				return Vector2.zero;
			var mat = meshRenderer.sharedMaterial;
			if (mat == null)
				return Vector2.zero;
			var tex = mat.mainTexture;
			if (tex == null)
				return Vector2.zero;
			return new Vector2(tex.width, tex.height);
		}
	}

	public Vector3[] MeshChangeVert (Vector3[] invertices = null)
	{
		// With null the current vertices are only returned; otherwise the mesh is rebuilt from the
		// new vertices and the uv and triangles stored by the last CreateMesh call.
		if (invertices != null)
		{
			vertices = invertices;
			Destroy(meshFilter.mesh);
			var newmesh = new Mesh() {vertices = vertices, uv = uv, triangles = triangles};
			meshFilter.mesh = newmesh;
		}
		return vertices;
	}

	private Mesh CreateMesh (Vector2 size, Vector2 zero, Rect textureCoords)
    {
		vertices = new Vector3[] {
			new Vector3(0, 0, 0),
			new Vector3(0, size.y, 0),
			new Vector3(size.x, size.y, 0),
			new Vector3(size.x, 0, 0)
		};
		// Shift so the top-right corner lands on zero: size (2,1) with zero (0.5,0.5) gives offset
		// (1.5,0.5) and corners from (-1.5,-0.5) to (0.5,0.5).
		Vector3 offset = size-zero;
        for (int i = 0; i < vertices.Length; i++)
			vertices[i] -= offset;

		// V is taken as 1 minus y, so texture rectangles count y downward from the top of the
		// image while Unity's uv counts upward.
		uv = new Vector2[] {
			new Vector2(textureCoords.xMin, 1-textureCoords.yMax),
			new Vector2(textureCoords.xMin, 1-textureCoords.yMin),
			new Vector2(textureCoords.xMax, 1-textureCoords.yMin),
			new Vector2(textureCoords.xMax, 1-textureCoords.yMax)
		};

        // triangles
        triangles = new int[] {
			0, 1, 2,
			0, 2, 3
		};

		// Vertices run bottom-left, top-left, top-right, bottom-right, so both triangles wind
		// clockwise as seen from a camera looking along +z.
		var mesh = new Mesh(){vertices = vertices, uv = uv, triangles = triangles};
	
       	return mesh;
    }
}


[System.Serializable]
public class MultiKeyDictionary <T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
	[SerializeField]
    public new Dictionary<T2, T3> this[T1 key]
	{
        // Reading a missing key adds and returns an empty inner dictionary, so lookups never throw
        // but grow the dictionary; applies only when called through this type.
        get
		{
            if (!ContainsKey(key))
                Add(key, new Dictionary<T2, T3>());
            Dictionary<T2, T3> value;
            TryGetValue(key, out value);
            return value;
        }
    }
}
