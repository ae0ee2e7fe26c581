using UnityEngine;

/// <summary>
/// IMGUI full-screen ad: the downloaded image fitted in the middle of the screen over a fade, with a
/// close button at its top-right corner. A touch on the image opens the download link.
/// </summary>
public class PanelFullAds : MonoBehaviour
{
	private string url_image;

	private string url_download;

	private Texture2D tFade;

	private Texture2D tClose;

	private Texture2D tImage;

	private float screenH;

	private float screenW;

	private float tCloseSize;

	private Rect rectImage;

	private Rect rectClose;

	private void Start()
	{
		screenH = Screen.height;
		screenW = Screen.width;
		tFade = (Resources.Load("RenbeDor/Sprites/Common/fade", typeof(Texture2D)) as Texture2D);
		tClose = (Resources.Load("RenbeDor/Sprites/Topup/button_exit", typeof(Texture2D)) as Texture2D);
		tCloseSize = Mathf.Min(new float[]
		{
			screenW,
			screenH
		}) * 0.07f;
		StartCoroutine(DownloadTexture.Download(url_image, delegate (Texture2D texture)
		{
			tImage = texture;
		}));
	}

	private void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			this.DestroySelf();
		}
	}

	private void OnGUI()
	{
		GUI.depth = 1;
		GUI.DrawTexture(new Rect(0f, 0f, screenW, screenH), this.tFade);
		if (tImage == null)
		{
			return;
		}
		// The image keeps its aspect ratio inside 90% of the screen.
		float scale = Mathf.Min(new float[]
		{
			screenW * 0.9f / tImage.width,
			screenH * 0.9f / tImage.height
		});
		rectImage = new Rect((screenW - tImage.width * scale) / 2f, (screenH - tImage.height * scale) / 2f, tImage.width * scale, tImage.height * scale);
		rectClose = new Rect(rectImage.x + rectImage.width - tCloseSize * 2f / 3f, rectImage.y - tCloseSize / 3f, tCloseSize, tCloseSize);
		GUI.DrawTexture(rectImage, this.tImage);
		GUI.DrawTexture(rectClose, this.tClose);
		GUIStyle buttonStyle = new GUIStyle(GUI.skin.button);
		buttonStyle.normal.background = null;
		buttonStyle.hover.background = null;
		// The close button is tried first, so a touch where it overlaps the image closes the ad.
		if (GUI.Button(rectClose, string.Empty, buttonStyle))
		{
			this.DestroySelf();
		}
		else if (GUI.Button(rectImage, string.Empty, buttonStyle))
		{
			Application.OpenURL(this.url_download);
			this.DestroySelf();
		}
	}

	public void SetParams(string url_image, string url_download)
	{
		this.url_image = url_image;
		this.url_download = url_download;
	}

	private void DestroySelf()
	{
		Object.Destroy(this);
	}
}
