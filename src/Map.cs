/*
 * Holds two grids of mapW by mapH cells. tgtPointMap holds bytes from the red channel of textures
 * showing either the time as HH:MM or a randomly chosen signal image. nxtMap records which id
 * occupies each cell, with -1 meaning empty. The size is fixed in Awake from the margins and the
 * sizes of the digit and colon textures. The lookups wrap coordinates across the edges, and Tick
 * blinks the colon by redrawing it from alternating textures.
 */
using UnityEngine;
using System;

public class Map : MonoBehaviour {

	/// <summary>
	/// Indexed by the digit to draw; the map size and the colon position come from texNumbers[0]
	/// alone.
	/// </summary>
	public Texture2D[] texNumbers;
	public Texture2D texCoron;
	public Texture2D texCoronBlank;


	/// <summary>
	/// Portrait digit images, read using the width and height of the matching landscape texture.
	/// </summary>
	public Texture2D[] texNumbersP;
	public Texture2D texCoronP;

	public Texture2D[] texSignals;

	int mapW;
	int mapH;

	public int mapMarginX = 4;
	public int mapMarginY = 8;

	short[] nxtMap;
	public byte[] tgtPointMap;

	bool tick = true;

	void Awake () {

		// Four digits and a colon with a margin on each side; e.g. 4-pixel margins, 10-wide digits
		// and a 4-wide colon give 8 + 40 + 4 = 52.
		mapW = mapMarginX*2 + texNumbers[0].width*4 + texCoron.width;
		mapH = mapMarginY*2 + texNumbers[0].height;

		nxtMap = new short[mapW*mapH];
		for (int i = 0; i < nxtMap.Length; i++) {
			nxtMap [i] = -1;
		}


		tgtPointMap = new byte[mapW*mapH];
	}

    void Start()
    {
        MakeTimeMap();
    }

	public void MakeSignalMap() {
		int random = UnityEngine.Random.Range (0, texSignals.Length);
		// The texture is copied pixel for pixel into the grid, so it needs at least mapW * mapH
		// pixels laid out in rows of mapW.
		Color32[] pix = texSignals [random].GetPixels32 ();

		for (int i = 0; i < tgtPointMap.Length; i++) {
			tgtPointMap [i] = pix[i].r;
		}
	}

	public void Tick() {
		int offX = mapMarginX; 
		int offY = mapMarginY;
		// The colon follows the first two digits, so its x offset is the margin plus two digit
		// widths.
		offX += texNumbers [0].width*2;

		Color32[] pix;
		if (tick) {
			pix = texCoron.GetPixels32 ();
		} else {
			pix = texCoronBlank.GetPixels32 ();
		}
		for (int i = 0; i < texCoron.width; i++) {
			for (int j = 0; j < texCoron.height; j++) {
				tgtPointMap [(i+offX) + (j+offY) * mapW] = pix [i+texCoron.width*j].r;
			}
		}
		tick = !tick;
	}

	public void MakeTimeMap() {

		bool isLandscape = OrientationChecker.isLandscape;

		int offX = mapMarginX; 
		int offY = mapMarginY;
		
		int t1; int t2; int m1; int m2;
		// Splits the hour and minute into tens and units digits; e.g. 14:07 gives t1 = 1, t2 = 4,
		// m1 = 0, m2 = 7.
		t1 = System.DateTime.Now.Hour/10;
		t2 = System.DateTime.Now.Hour%10;
		m1 = System.DateTime.Now.Minute/10;
		m2 = System.DateTime.Now.Minute%10;

        Color32[] pix;

		// Clearing first wipes anything MakeSignalMap or Tick drew.
		for (int i = 0; i < tgtPointMap.Length; i++) {
			tgtPointMap [i] = 0;
		}

        pix = isLandscape ? texNumbers[t1].GetPixels32() : texNumbersP[t1].GetPixels32();
        for (int i = 0; i < texNumbers[t1].width; i++)
        {
			for (int j = 0; j < texNumbers[t1].height; j++) {
				// Texture pixel (i, j) lands on cell (i + offX, j + offY), stored at x + y * mapW,
				// the same row order as GetPixels32.
				tgtPointMap [(i+offX) + (j+offY) * mapW] = pix [i+texNumbers [t1].width * j].r;
			}
		}
		offX += texNumbers [t1].width;

        pix = isLandscape ? texNumbers[t2].GetPixels32() : texNumbersP[t2].GetPixels32();
        for (int i = 0; i < texNumbers[t2].width; i++)
        {
			for (int j = 0; j < texNumbers[t2].height; j++) {
				tgtPointMap [(i+offX) + (j+offY) * mapW] = pix [i+texNumbers [t2].width * j].r;
			}
		}
		offX += texNumbers [t2].width;

        pix = isLandscape ? texCoron.GetPixels32() : texCoronP.GetPixels32();
        for (int i = 0; i < texCoron.width; i++)
        {
			for (int j = 0; j < texCoron.height; j++) {
				tgtPointMap [(i+offX) + (j+offY) * mapW] = pix [i+texCoron.width * j].r;
			}
		}
		offX += texCoron.width;

        pix = isLandscape ? texNumbers[m1].GetPixels32() : texNumbersP[m1].GetPixels32();
        for (int i = 0; i < texNumbers[m1].width; i++)
        {
			for (int j = 0; j < texNumbers[m1].height; j++) {
				tgtPointMap [(i+offX) + (j+offY) * mapW] = pix [i+texNumbers [m1].width * j].r;
			}
		}
		offX += texNumbers [m1].width;

        pix = isLandscape ? texNumbers[m2].GetPixels32() : texNumbersP[m2].GetPixels32();
        for (int i = 0; i < texNumbers[m2].width; i++)
        {
			for (int j = 0; j < texNumbers[m2].height; j++) {
				tgtPointMap [(i+offX) + (j+offY) * mapW] = pix [i+texNumbers [m2].width * j].r;
			}
		}

	}

	/// <summary>
	/// Moves the margins and redraws. mapW and mapH stay as set in Awake, so the margins are kept
	/// within the room that the map leaves round the digits.
	/// </summary>
	public void MapOffset(int x, int y) {
		// The upper bound is the width the digits and colon leave spare; e.g. a 52-wide map with
		// the sizes above allows margins of 0 to 8.
		mapMarginX = Mathf.Clamp(mapMarginX + x, 0, mapW - texNumbers[0].width*4 - texCoron.width);
		mapMarginY = Mathf.Clamp(mapMarginY + y, 0, mapH - texNumbers[0].height);

		MakeTimeMap();
	}

	/// <summary>
	/// This overload writes without wrapping, so _x and _y must already lie inside the map.
	/// </summary>
	public void SetNextMap(int _x, int _y, short _id) {
		nxtMap [_x + mapW * _y] = _id;
	}

	public void SetNextMap(int pre_x, int pre_y, int next_x, int next_y, short _id) {

		// 周回
		int tX = next_x;
		int tY = next_y;
		// Wrapping shifts by one less than the size; with mapW = 52, an x of 52 becomes 1 and an x
		// of -1 becomes 50.
		if (tX > mapW - 1) tX = tX - mapW + 1;
		if (tX < 0) tX = tX + mapW - 1;
		if (tY > mapH - 1) tY = tY - mapH + 1;
		if (tY < 0) tY = tY + mapH - 1;

		// 移動
		nxtMap [pre_x + mapW * pre_y] = -1;

		// 配置
		nxtMap [tX + mapW * tY] = _id;
	}

	/// <summary>
	/// Uses the same wrap as SetNextMap and is true when any id occupies the cell.
	/// </summary>
	public bool GetNextMap(int _x, int _y) {

		int tX = _x;
		int tY = _y;
		if (tX > mapW - 1)
			tX = tX - mapW + 1;
		if (tX < 0)
			tX = tX + mapW - 1;
		if (tY > mapH - 1)
			tY = tY - mapH + 1;
		if (tY < 0)
			tY = tY + mapH - 1;
	
		return nxtMap [tX + mapW * tY] > -1;
	}

	/// <summary>
	/// Returns the id in the wrapped cell, or -1 if it is empty.
	/// </summary>
	public short GetNextMapCubeId(int _x, int _y) {

		int tX = _x;
		int tY = _y;
		if (tX > mapW - 1)
			tX = tX - mapW + 1;
		if (tX < 0)
			tX = tX + mapW - 1;
		if (tY > mapH - 1)
			tY = tY - mapH + 1;
		if (tY < 0)
			tY = tY + mapH - 1;

		return nxtMap [tX + mapW * tY];

	}

	/// <summary>
	/// Returns the stored brightness of the wrapped cell, 0 where nothing was drawn.
	/// </summary>
	public byte GetTgtMapPoint(int _x, int _y) {
		int tX = _x;
		int tY = _y;
		if (tX > mapW - 1)
			tX = tX - mapW + 1;
		if (tX < 0)
			tX = tX + mapW - 1;
		if (tY > mapH - 1)
			tY = tY - mapH + 1;
		if (tY < 0)
			tY = tY + mapH - 1;
		
		return tgtPointMap [tX + mapW * tY];
	}

	public int GetMapW() {
		return mapW;
	}

	public int GetMapH() {
		return mapH;
	}

}
