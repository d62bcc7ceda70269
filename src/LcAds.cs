using UnityEngine;

//Add this script to any active game object in the main menu of your game.

public class LcAds : MonoBehaviour 
{

	//App/game Preview Image Upload in Inspector PAnel!
	public Texture2D gameImg;
	private Texture2D gameImgTmp;
	public Texture2D gameClose;
	private Texture2D gameCloseTmp;

	public static LcAds lcAds;

	public static AdsWL adsWL = new AdsWL();

	public static float xScale ;
	public static float yScale;

	private float preShowTime;
	private bool bShowFullAds = false;

	void Start ()
	{
		CheckLc ();
		xScale = Screen.width /800f;
		yScale = Screen.height/480f;
		#if UNITY_IOS || UNITY_ANDROID
		yScale = xScale;
		#endif

		lcAds = this;

		//read config file
		FileManager fileManager = new FileManager();	
		try {
						byte[] raw = fileManager.ReadFile (fileManager.PathForFile ("WL.wat"));
						string info = System.Text.Encoding.Default.GetString (raw);
						adsWL.ParseGamesXml (info);
						AdsWL.gameWLManager.loadTextures();
				
			

				} catch (System.Exception e) {
						Debug.Log (e.ToString ());
				}
		
		//get ads from remote server
				StartCoroutine (adsWL.getAds ());
		gameImgTmp = Instantiate(gameImg);
		TextureScale.Bilinear(gameImgTmp, (int)(60*xScale), (int)(60*yScale));
		gameCloseTmp = Instantiate(gameClose);
		TextureScale.Bilinear(gameCloseTmp, (int)(45*xScale), (int)(46*yScale));
	}

	void CheckLc()
	{
		if ("test".Equals(GameLc.packageName))
		{
			Debug.LogError("Package Name Not Set");
		}
		
		if (GameInterface.gameInterface == null)
		{
			Debug.LogError("GameInterface Not Set");
		}

		if (!GameManager.CheckPackage())
		{
			Application.Quit();
		}
	}
	
	//this ongui simply shows
	//how to display the ads buttons the way you want in your game.
	private float startx = 20f;
	private float starty = 10f;
	private float space = 10f;
	private bool bSwitchPage = true;
	
	void OnGUI ()
	{
		if (AdsWL.bUpdateImageToBtn)
		{
			AdsWL.gameWLManager.loadTextures();
			AdsWL.bUpdateImageToBtn = false;
		}

		switch (GameLc.gameState)
		{
		case GameStateLc.MENU:
			startx = AdsWL.gameWLManager.menuShowPos.x * xScale;
			starty = AdsWL.gameWLManager.menuShowPos.y * yScale;
			break;
		case GameStateLc.EXIT:
			startx = AdsWL.gameWLManager.exitShowPos.x * xScale;
			starty = AdsWL.gameWLManager.exitShowPos.y * yScale;
			break;
		case GameStateLc.PAUSE:
		case GameStateLc.GAMEPLAY:
		case GameStateLc.GAMEOVER:
			startx = AdsWL.gameWLManager.playShowPos.x * xScale;
			starty = AdsWL.gameWLManager.playShowPos.y * yScale;
			break;
		default:
			startx = AdsWL.gameWLManager.storeShowPos.x * xScale;
			starty = AdsWL.gameWLManager.storeShowPos.y * yScale;
			break;
		}
		space = 5 * xScale;
		for (int i = 0; i<AdsWL.gameWLManager.gameWLS.Count; i++)
		{
			GameWL gameWL = AdsWL.gameWLManager.gameWLS[i];
			if (gameWL.adtype == 0)
			{
				switch (GameLc.gameState)
				{
				case GameStateLc.MENU:
					if (gameWL.bMenuShow)
						ShowAdsBtn(gameWL);
					break;
				case GameStateLc.EXIT:
					if (gameWL.bExitShow)
						ShowAdsBtn(gameWL);
					break;
				case GameStateLc.PAUSE:
				case GameStateLc.GAMEPLAY:
				case GameStateLc.GAMEOVER:
					if (gameWL.bPlayShow)
						ShowAdsBtn(gameWL);
					break;
				default:
					if (gameWL.bStoreShow)
						ShowAdsBtn(gameWL);
					break;
				}
			}
			else if (gameWL.adtype == 1)
			{
				if (GameLc.gameState == GameStateLc.GAMEPLAY)
					continue;
				if (gameWL.texture != null)
				{
					if (bSwitchPage)
					{
						if (preShowTime == 0 || (Time.time - preShowTime) > gameWL.showinterval)
						{
							if (gameWL.hasShowCount < gameWL.showcount)
							{
								bShowFullAds = true;
								bSwitchPage = false;
								preShowTime = Time.time;
								gameWL.hasShowCount +=1;
							}
						}		
					}
					if (bShowFullAds)
					ShowAdsFullads(gameWL);
				}
			}
		}
	}

	private void ShowAdsFullads(GameWL gamewl)
	{
		Texture2D tmp = null;
		if (gamewl.texture == null)
		{
#if UNITY_IOS || UNITY_ANDROID
			tmp = gameImgTmp;
#else
			tmp = gameImg;
#endif	
		}
		else
		{
			tmp = gamewl.texture;
		}
		
		if (GUI.Button(new Rect((Screen.width - tmp.width)/2.0f+tmp.width-gameCloseTmp.width, (Screen.height - tmp.height)/2.0f, gameCloseTmp.width, gameCloseTmp.height), ""))
		{
			preShowTime = Time.time;
			bShowFullAds = false;
			bSwitchPage = true;
		}
		else
			if (GUI.Button(new Rect((Screen.width - tmp.width)/2.0f, (Screen.height - tmp.height)/2.0f, tmp.width, tmp.height), ""))
			{
				if (gamewl.package.StartsWith("http"))
				{
					Application.OpenURL(gamewl.package);
				}
				else
				{
					U3dCall.OpenDownload(gamewl.package);
				}
			}

		GUI.DrawTexture(new Rect((Screen.width - tmp.width)/2.0f, (Screen.height - tmp.height)/2.0f, tmp.width, tmp.height), tmp);
		GUI.DrawTexture(new Rect((Screen.width - tmp.width)/2.0f+tmp.width-gameCloseTmp.width, (Screen.height - tmp.height)/2.0f, gameCloseTmp.width, gameCloseTmp.height), gameCloseTmp);
	}	
	
	private void ShowAdsBtn(GameWL gamewl)
	{
			Texture2D tmp = null;
		if (gamewl.texture == null)
		{
			#if UNITY_IOS || UNITY_ANDROID
			tmp = gameImgTmp;
			#else
			tmp = gameImg;
			#endif	
		}
		else
		{
			tmp = gamewl.texture;
		}
		
		if (GUI.Button(new Rect(startx, starty, tmp.width, tmp.height), ""))
		{
			if (gamewl.package.StartsWith("http"))
			{
				Application.OpenURL(gamewl.package);
			}
			else
			{
				U3dCall.OpenDownload(gamewl.package);
			}
		}
		GUI.DrawTexture(new Rect(startx, starty, tmp.width, tmp.height), tmp);
		startx += tmp.width;
		startx += space;
	}
	
	public void DownloadImg(GameWL gamewl)
	{
		FileManager fileManager = new FileManager();
		StartCoroutine(fileManager.DownloadFile(gamewl.img, fileManager.PathForFile(gamewl.filename)));
	}
	
	public void DownloadImg()
	{
		//simply download the single png file image from remote sever
		for (int i = 0; i<AdsWL.gameWLManager.gameWLS.Count; i++)
		{
			GameWL gameWL = AdsWL.gameWLManager.gameWLS[i];
			FileManager fileManager = new FileManager();
			StartCoroutine(fileManager.DownloadFile(gameWL.img, fileManager.PathForFile(gameWL.filename)));
		}
	}
}
