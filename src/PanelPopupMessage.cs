/*
 * Draws a modal popup with IMGUI that shows a title and a message, plus OK and Cancel buttons when
 * a download link is given. Start loads the textures and font and computes every rectangle once
 * from the screen size. SetParams supplies the text and the link, and OnGUI draws the popup and
 * handles clicks each frame. OK opens the link, and OK, Cancel, the close button and Escape all
 * remove the popup through DestroySelf.
 */
using UnityEngine;
using RenbeDor;

public class PanelPopupMessage : MonoBehaviour
{
	private string title;

	private string message;

	private string url_download;

	private Texture2D tFade;

	private Texture2D tBg;

	private Texture2D tClose;

	private float screenH;

	private float screenW;

	private float bgW;

	private float bgH;

	private float tCloseSize;

	private Font font;

	private Rect rectBuyCoin;

	private Rect rectBg;

	private Rect rectClose;

	private Rect rectTitle;

	private Rect rectBgInside;

	private Texture2D tBgInside;

	private Rect rectContent;

	private Rect rectBtCancel;

	private Rect rectBtOK;

	private Texture2D tBtCancel;

	private Texture2D tBtOK;

	private void Start()
	{
		screenH = Screen.height;
		screenW = Screen.width;
		tFade = (Resources.Load("RenbeDor/Sprites/Common/fade", typeof(Texture2D)) as Texture2D);
		tBg = (Resources.Load("RenbeDor/Sprites/Topup/bg", typeof(Texture2D)) as Texture2D);
		tClose = (Resources.Load("RenbeDor/Sprites/Topup/button_exit", typeof(Texture2D)) as Texture2D);
		// Landscape panels take 70% of the width and 60% of the height, and portrait or square
		// screens take 90% and 40%. At 1280x720 the panel is 896x432 at (192, 144).
		if (screenW > screenH)
		{
			bgW = screenW * 0.7f;
			bgH = screenH * 0.6f;
		}
		else
		{
			bgW = screenW * 0.9f;
			bgH = screenH * 0.4f;
		}
		tCloseSize = Mathf.Min(new float[]
		{
			screenW,
			screenH
		}) * 0.07f;
		rectBg = new Rect((screenW - bgW) / 2f, (screenH - bgH) / 2f, bgW, bgH);
		// The close button is 7% of the smaller screen side and overhangs the top-right corner by
		// a third of its size. At 1280x720 it is 50.4 square at (1054.4, 127.2).
		rectClose = new Rect((screenW - bgW) / 2f + bgW - tCloseSize * 2f / 3f, (screenH - bgH) / 2f - tCloseSize / 3f, tCloseSize, tCloseSize);
		font = (Resources.Load("RenbeDor/Fonts/TAHOMABD", typeof(Font)) as Font);
		rectTitle = new Rect((screenW - bgW) / 2f, (screenH - bgH) / 2f, bgW, bgH / 9f);
		rectBgInside = new Rect(rectBg.x + rectBg.width / 20f, rectBg.y + rectBg.height / 8f, rectBg.width - rectBg.width / 10f, rectBg.height * 0.65f);
		tBgInside = (Resources.Load("RenbeDor/Sprites/Topup/bg_inside", typeof(Texture2D)) as Texture2D);
		// Two buttons, each 4/11 of the panel wide with a 1/11 gap before each, fill 10/11 of the
		// panel. They sit just below the inner background and are a quarter of its height.
		rectBtOK = new Rect(rectBg.x + rectBg.width / 11f, rectBgInside.y + rectBgInside.height + rectBgInside.height / 30f, rectBg.width * 4f / 11f, rectBgInside.height / 4f);
		rectBtCancel = new Rect(rectBtOK.x + rectBtOK.width + rectBg.width / 11f, rectBtOK.y, rectBtOK.width, rectBtOK.height);
		tBtOK = (Resources.Load("RenbeDor/Sprites/PopupMessage/ok", typeof(Texture2D)) as Texture2D);
		tBtCancel = (Resources.Load("RenbeDor/Sprites/PopupMessage/cancel", typeof(Texture2D)) as Texture2D);
		rectContent = new Rect(rectBgInside.x + rectBgInside.width / 30f, rectBgInside.y + rectBgInside.height / 30f, rectBgInside.width * 14f / 15f, rectBgInside.height * 14f / 15f);
	}

	private void Update()
	{
		// GetKey is true on every frame the key is held, not only on the frame it is pressed.
		if (Input.GetKey(KeyCode.Escape))
		{
			this.DestroySelf();
		}
	}

	private void OnGUI()
	{
		GUI.depth = 2;
		GUI.DrawTexture(new Rect(0f, 0f, screenW, screenH), this.tFade);
		GUI.DrawTexture(rectBg, this.tBg);
		GUI.DrawTexture(rectClose, this.tClose);
		GUIStyle buttonStyle = new GUIStyle(GUI.skin.button);
		buttonStyle.normal.background = null;
		buttonStyle.hover.background = null;
		buttonStyle.font = font;
		if (GUI.Button(rectClose, string.Empty, buttonStyle))
		{
			this.DestroySelf();
		}
		GUIStyle titleStyle = new GUIStyle(GUI.skin.label);
		titleStyle.wordWrap = true;
		titleStyle.alignment = TextAnchor.UpperCenter;
		titleStyle.font = font;
		// Font sizes scale with panel height against a baseline of 320. A panel 432 high gives 29
		// for the title and 24 for the content after truncation.
		titleStyle.fontSize = (int)(22f * rectBg.height / 320f);
		GUI.Label(rectTitle, title, titleStyle);
		GUIStyle contentStyle = new GUIStyle(GUI.skin.label);
		contentStyle.wordWrap = true;
		contentStyle.alignment = TextAnchor.UpperLeft;
		contentStyle.font = font;
		contentStyle.fontSize = (int)(18f * rectBg.height / 320f);
		GUI.DrawTexture(rectBgInside, this.tBgInside);
		GUI.Label(rectContent, message, contentStyle);
		// SetParams must run before this line, because the Length of url_download is read here.
		// Links shorter than 3 characters show no buttons.
		if (this.url_download.Length >= 3)
		{
			this.DrawTexture(rectBtOK, this.tBtOK);
			this.DrawTexture(rectBtCancel, this.tBtCancel);
			if (GUI.Button(rectBtOK, string.Empty, buttonStyle))
			{
				Application.OpenURL(this.url_download);
				this.DestroySelf();
			}
			if (GUI.Button(rectBtCancel, string.Empty, buttonStyle))
			{
				this.DestroySelf();
			}
		}
		else
		{
			// Without buttons, the inner background grows down to 1/20 of the panel height above
			// the panel's bottom edge, giving 356.4 instead of 280.8 at 720p. The new rectangles
			// take effect from the next frame.
			rectBgInside.height = rectBg.y + rectBg.height - rectBgInside.y - rectBg.height / 20f;
			rectContent = new Rect(rectBgInside.x + rectBgInside.width / 30f, rectBgInside.y + rectBgInside.height / 30f, rectBgInside.width * 14f / 15f, rectBgInside.height * 14f / 15f);
		}
		GUIStyle screenButtonStyle = new GUIStyle(GUI.skin.button);
		screenButtonStyle.normal.background = null;
		screenButtonStyle.hover.background = null;
		screenButtonStyle.active.background = null;
		// Drawn last with no background, this screen-sized button takes any click that misses the
		// buttons above it. Its result is ignored.
		GUI.Button(new Rect(0f, 0f, screenW, screenH), string.Empty, screenButtonStyle);
	}

	public void SetParams(string title, string message, string url_download)
	{
		this.title = title;
		this.message = message;
		this.url_download = url_download;
	}

	/// <summary>
	/// Fits the texture inside rect, keeps its aspect ratio and centres it. For a 200x100 texture
	/// in a 325.8x70.2 rect, the width at full height is 140.4, which fits, so it draws at
	/// 140.4x70.2, offset 92.7 to the right.
	/// </summary>
	private void DrawTexture(Rect rect, Texture2D texture)
	{
		float width = rect.height * ((float)texture.width / (float)texture.height);
		float height;
		if (width > rect.width)
		{
			width = rect.width;
			height = width * ((float)texture.height / (float)texture.width);
		}
		else
		{
			height = rect.height;
			width = height * ((float)texture.width / (float)texture.height);
		}
		GUI.DrawTexture(new Rect(rect.x + (rect.width - width) / 2f, rect.y + (rect.height - height) / 2f, width, height), texture);
	}

	private void DestroySelf()
	{
		// Removes the PanelPopupMessage found on RenbeDorMain's object, not necessarily this
		// instance. It assumes the popup lives there.
		Object.Destroy(RenbeDorMain.Instance.GetComponent<PanelPopupMessage>());
	}
}
