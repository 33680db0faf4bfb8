using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {

	public static GamePlay instance;

	public GameObject BulletFollowCamera;

	public GameObject PausePanel,LevelFailedPanel,levelCompletePanel;

	public GameObject InstructionPannel;

	public Text CoinsFail,NoOfBulletsFiredFail,TotalKillsFail;

	public Text Coinspass,NoOfBulletsFiredpass,TotalKillspass,InstructionText;

	public AudioSource RogerThat,InstructionSound,ZoomSound;

	public Material DaySkybox,NightSkybox;

	int currentLevel;

	public GameObject Loading;

	public GameObject Bullet;
	public GameObject GunTip;


	public GameObject Shooter;
	public GameObject[] Levels;

	public Image healthBar;

	private bool FireButtonPressed;

	private GameObject newbullet;


	private RaycastHit RayEnemyDetector;

	float shootTime;

	public int WeaponFireRate;

	public float shootForce;

	public GameObject MuzzleFX;
	public GameObject BloodFx;

	private bool CanFire;
	public Animation GunAnimation;

	int ShootCounter;

	bool zooming;

	private float FOV;

	int totalKills;

	public Image[] CrossHairs;

	public Camera GunView;

	int currentCoins;

	int CoinsCount;

	GameObject Player;
	Animation ScoreAnimation;


	public bool isEnemyAttacking;

	public GameObject[] BulletsSprite;

	public int[] TotalDeath;

	bool sharkKilled,TurnsCompleted;

	public AudioSource SniperClip,ReloadClip,TapSound,BGSound;


	public GameObject ShootingUI;

	int missedCounter;


	Color Daycolor,Nightcolor;

	internal bool GameOverCheck;
	bool GameOver;

	bool callGO;


	bool levelFail,levelComplete;


	int bulletCounter;


	void Awake () {
		
		Time.timeScale = 1;
		instance = this;

		Player  = GameObject.Find("Player");

	}

	void Start()
	{
		currentLevel = PlayerPrefs.GetInt("CurrentLevel");
		if(currentLevel%2==0){
			RenderSettings.skybox = DaySkybox;	
		}
		else
		{
			RenderSettings.skybox = NightSkybox;	
		}
		FOV = Camera.main.fieldOfView;
		InstructionMethod();

		currentCoins = PlayerPrefs.GetInt("Coins");
		if(currentLevel==1)
		{
			Shooter.transform.position = new Vector3(180,35f,55f);
			Shooter.transform.eulerAngles = new Vector3(0,0,0);	
			Levels[currentLevel-1].SetActive(true);
			bulletCounter = 2;
		}
		else if(currentLevel==2)
		{
			
			Shooter.transform.position = new Vector3(180,35f,55f);
			Shooter.transform.eulerAngles = new Vector3(0,0,0);
			Levels[currentLevel-1].SetActive(true);
			bulletCounter = 1;
		}
		else if(currentLevel==3)
		{
			
			Shooter.transform.position = new Vector3(157.86f, 38f,  39.766f );
			Shooter.transform.eulerAngles = new Vector3(0,-90,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 1;
		}
		else if(currentLevel==4)
		{
			
			Shooter.transform.position = new Vector3(187.39f, 37.89f,  27.48f );
			Shooter.transform.eulerAngles = new Vector3(0,-180,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 2;
		}
		else if(currentLevel==5)
		{
			
			Shooter.transform.position = new Vector3(180,35f,55f);
			Shooter.transform.eulerAngles = new Vector3(0,0,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 1;
		}
		else if(currentLevel==6)
		{
			
			Shooter.transform.position = new Vector3(180.18f,40.23f,-45.97f);
			Shooter.transform.eulerAngles = new Vector3(0,0,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 3;
		}
		else if(currentLevel==7)
		{
			
			Shooter.transform.position = new Vector3(183.3f,40.85f,-46.5f);
			Shooter.transform.eulerAngles = new Vector3(0,0,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 1;
		}
		else if(currentLevel==8)
		{
			
			Shooter.transform.position = new Vector3(265.55f,32.95f,-205.951f);
			Shooter.transform.eulerAngles = new Vector3(0,0,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 4;
		}
		else if(currentLevel==9)
		{
			
			Shooter.transform.position = new Vector3(334.512f,25.736f,-15.126f);
			Shooter.transform.eulerAngles = new Vector3(0,-127.41f,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 1;
		}
		else if(currentLevel==10)
		{
			
			Shooter.transform.position = new Vector3(150.24f,54.6f,270.7f);
			Shooter.transform.eulerAngles = new Vector3(0,-100,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 3;
		}
		else if(currentLevel==11)
		{
			
			Shooter.transform.position = new Vector3(180,35f,55f);
			Shooter.transform.eulerAngles = new Vector3(0,0,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 1;
		}
		else if(currentLevel==12)
		{
			
			Shooter.transform.position = new Vector3(180,35f,55f);
			Shooter.transform.eulerAngles = new Vector3(0,0,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 1;
		}
		else if(currentLevel==13)
		{
			
			Shooter.transform.position = new Vector3(157.86f, 38f,  39.766f );
			Shooter.transform.eulerAngles = new Vector3(0,-90,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 1;
		}
		else if(currentLevel==14)
		{
			
			Shooter.transform.position = new Vector3(187.39f, 37.89f,  27.48f );
			Shooter.transform.eulerAngles = new Vector3(0,-180,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 2;
		}
		else if(currentLevel==15)
		{
			
			Shooter.transform.position = new Vector3(180,35f,55f);
			Shooter.transform.eulerAngles = new Vector3(0,0,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 1;
		}
		else if(currentLevel==16)
		{
			
			Shooter.transform.position = new Vector3(180.18f,40.23f,-45.97f);
			Shooter.transform.eulerAngles = new Vector3(0,0,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 2;
		}
		else if(currentLevel==17)
		{
			
			Shooter.transform.position = new Vector3(183.3f,40.85f,-46.5f);
			Shooter.transform.eulerAngles = new Vector3(0,0,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 1;
		}
		else if(currentLevel==18)
		{
			
			Shooter.transform.position = new Vector3(265.55f,32.95f,-205.951f);
			Shooter.transform.eulerAngles = new Vector3(0,0,0);
			Levels[currentLevel-1].SetActive(true);
			bulletCounter = 4;
		}
		else if(currentLevel==19)
		{
			
			Shooter.transform.position = new Vector3(334.512f,25.736f,-15.126f);
			Shooter.transform.eulerAngles = new Vector3(0,-127.41f,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 1;
		}
		else if(currentLevel==20)
		{
			
			Shooter.transform.position = new Vector3(150.24f,54.6f,270.7f);
			Shooter.transform.eulerAngles = new Vector3(0,-100,0);
			Levels[currentLevel-1].SetActive(true);	
			bulletCounter = 3;
		}
		else
		{
			bulletCounter = 3;
			int r  = Random.Range(1,Levels.Length+1);

			InstructionPannel.SetActive(false);
			Levels[r-1].SetActive(true);	

			if(r==1)
			{

				Shooter.transform.position = new Vector3(180,35f,55f);
				Shooter.transform.eulerAngles = new Vector3(0,0,0);	

			}
			else if(r==2)
			{

				Shooter.transform.position = new Vector3(180,35f,55f);
				Shooter.transform.eulerAngles = new Vector3(0,0,0);	

			}
			else if(r==3)
			{

				Shooter.transform.position = new Vector3(157.86f, 38f,  39.766f );
				Shooter.transform.eulerAngles = new Vector3(0,-90,0);	

			}
			else if(r==4)
			{

				Shooter.transform.position = new Vector3(187.39f, 37.89f,  27.48f );
				Shooter.transform.eulerAngles = new Vector3(0,-180,0);	

			}
			else if(r==5)
			{

				Shooter.transform.position = new Vector3(180,35f,55f);
				Shooter.transform.eulerAngles = new Vector3(0,0,0);	

			}
			else if(r==6)
			{

				Shooter.transform.position = new Vector3(180.18f,40.23f,-45.97f);
				Shooter.transform.eulerAngles = new Vector3(0,0,0);	

			}
			else if(r==7)
			{

				Shooter.transform.position = new Vector3(183.3f,40.85f,-46.5f);
				Shooter.transform.eulerAngles = new Vector3(0,0,0);	

			}
			else if(r==8)
			{

				Shooter.transform.position = new Vector3(265.55f,32.95f,-205.951f);
				Shooter.transform.eulerAngles = new Vector3(0,0,0);	

			}
			else if(r==9)
			{

				Shooter.transform.position = new Vector3(334.512f,25.736f,-15.126f);
				Shooter.transform.eulerAngles = new Vector3(0,-127.41f,0);	

			}
			else if(r==10)
			{

				Shooter.transform.position = new Vector3(150.24f,54.6f,270.7f);
				Shooter.transform.eulerAngles = new Vector3(0,-100,0);	

			}
			else if(r==11)
			{

				Shooter.transform.position = new Vector3(180,35f,55f);
				Shooter.transform.eulerAngles = new Vector3(0,0,0);	

			}
			else if(r==12)
			{

				Shooter.transform.position = new Vector3(180,35f,55f);
				Shooter.transform.eulerAngles = new Vector3(0,0,0);	

			}
			else if(r==13)
			{

				Shooter.transform.position = new Vector3(157.86f, 38f,  39.766f );
				Shooter.transform.eulerAngles = new Vector3(0,-90,0);	

			}
			else if(r==14)
			{

				Shooter.transform.position = new Vector3(187.39f, 37.89f,  27.48f );
				Shooter.transform.eulerAngles = new Vector3(0,-180,0);	

			}
			else if(r==15)
			{

				Shooter.transform.position = new Vector3(180,35f,55f);
				Shooter.transform.eulerAngles = new Vector3(0,0,0);	

			}
			else if(r==16)
			{

				Shooter.transform.position = new Vector3(180.18f,40.23f,-45.97f);
				Shooter.transform.eulerAngles = new Vector3(0,0,0);	

			}
			else if(r==17)
			{

				Shooter.transform.position = new Vector3(183.3f,40.85f,-46.5f);
				Shooter.transform.eulerAngles = new Vector3(0,0,0);	

			}
			else if(r==18)
			{

				Shooter.transform.position = new Vector3(265.55f,32.95f,-205.951f);
				Shooter.transform.eulerAngles = new Vector3(0,0,0);	

			}
			else if(r==19)
			{

				Shooter.transform.position = new Vector3(334.512f,25.736f,-15.126f);
				Shooter.transform.eulerAngles = new Vector3(0,-127.41f,0);	

			}
			else if(r==20)
			{

				Shooter.transform.position = new Vector3(150.24f,54.6f,270.7f);
				Shooter.transform.eulerAngles = new Vector3(0,-100,0);	

			}


		}



	}

	void Update () {

		print("Current level : " + currentLevel);
		print("Total kills : " + totalKills);

		if(bulletCounter == 0 && callGO == false)
		{
			callGO = true;
			Invoke("CallGameOver",2.5f);
		}

		#if UNITY_ANDROID
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}

		#endif


		Ray RayDirection = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2 , Screen.height/2 ));
		if( Physics.Raycast(RayDirection, out RayEnemyDetector,400) )
		{

			if (RayEnemyDetector.transform.tag == "Finish"  && CanFire && FireButtonPressed)
			{
				
				CanFire =  false;


				RayEnemyDetector.transform.GetComponent<CapsuleCollider>().enabled = false;

				GameObject enemiesHit = RayEnemyDetector.transform.gameObject;


				Animator anim = enemiesHit.GetComponent<Animator>();
				anim.SetBool("Die",true);

				if (BloodFx)

				{


					GameObject shotEnemyEffectObject = Instantiate(BloodFx, RayEnemyDetector.point, Quaternion.identity);

					shotEnemyEffectObject.transform.forward = Bullet.transform.forward - Vector3.up * 0.2f;

					Destroy(shotEnemyEffectObject, 1f);


				}
				totalKills++;
				print("In finish");
				Invoke("LevelCompleteMethod",2f);

			}

			if (RayEnemyDetector.transform.tag == "HeadShot"  && CanFire && FireButtonPressed)
			{
				
				CanFire =  false;

				RayEnemyDetector.transform.GetComponent<SphereCollider>().enabled = false;
				GameObject enemiesHit = RayEnemyDetector.transform.gameObject;

				Animator anim = enemiesHit.GetComponentInParent<Animator>();
				anim.SetBool("Die",true);


				if (BloodFx)

				{


					GameObject shotEnemyEffectObject = Instantiate(BloodFx, RayEnemyDetector.point, Quaternion.identity);

					shotEnemyEffectObject.transform.forward = Bullet.transform.forward - Vector3.up * 0.2f;

					Destroy(shotEnemyEffectObject, 1f);


				}

				print("In headshot");

				totalKills++;
				Invoke("LevelCompleteMethod",2f);
				return;


			}
			if (RayEnemyDetector.transform.tag == "Hostage"  && CanFire && FireButtonPressed)
			{
				CanFire =  false;

				GameObject enemiesHit = RayEnemyDetector.transform.gameObject;

				Animator anim = enemiesHit.GetComponentInParent<Animator>();
				anim.SetBool("Die",true);

				if (BloodFx)

				{


					GameObject shotEnemyEffectObject = Instantiate(BloodFx, RayEnemyDetector.point, Quaternion.identity);

					shotEnemyEffectObject.transform.forward = Bullet.transform.forward - Vector3.up * 0.2f;

					Destroy(shotEnemyEffectObject, 1f);


				}

				totalKills++;
				Invoke("LevelFailMethod",2f);



			}
			if (RayEnemyDetector.transform.tag == "Boss"  && CanFire && FireButtonPressed)
			{

				CanFire =  false;

				GameObject enemiesHit = RayEnemyDetector.transform.gameObject;

				Animator anim = enemiesHit.GetComponentInParent<Animator>();
				anim.SetBool("Die",true);

				if (BloodFx)

				{


					GameObject shotEnemyEffectObject = Instantiate(BloodFx, RayEnemyDetector.point, Quaternion.identity);

					shotEnemyEffectObject.transform.forward = Bullet.transform.forward - Vector3.up * 0.2f;

					Destroy(shotEnemyEffectObject, 1f);


				}

				totalKills++;
				Invoke("LevelCompleteMethod",2f);



			}
			if (RayEnemyDetector.transform.tag == "Fail"  && CanFire && FireButtonPressed)
			{
				print("Coming in it tag fail");
				CanFire =  false;


				GameObject enemiesHit = RayEnemyDetector.transform.gameObject;

				Animator anim = enemiesHit.GetComponent<Animator>();
				anim.SetBool("Die",true);

				if (BloodFx)

				{


					GameObject shotEnemyEffectObject = Instantiate(BloodFx, RayEnemyDetector.point, Quaternion.identity);

					shotEnemyEffectObject.transform.forward = Bullet.transform.forward - Vector3.up * 0.2f;

					Destroy(shotEnemyEffectObject, 1f);


				}

				print("In fail");

				Invoke("LevelFailMethod",2f);

			}

		}



		CanFire = false;

		if (FireButtonPressed &&shootTime<=Time.time && bulletCounter>0)
		{


			shootTime = Time.time + WeaponFireRate;
			if (Bullet)
			{


				bulletCounter--;

				GameObject bulletHandler = Instantiate(Bullet, GunTip.transform.position, GunTip.transform.rotation);
				SmoothFollow.instance.target = bulletHandler.transform;


				bulletHandler.GetComponent<Rigidbody>().AddForce(GunTip.transform.forward * shootForce);

				SniperClip.Play();

				if (MuzzleFX != null)

				{
					

					GameObject Muzzle = Instantiate(MuzzleFX, GunTip.transform.position, GunTip.transform.rotation);

					Muzzle.transform.SetParent(GunTip.transform);

					Destroy(Muzzle.gameObject, 3);


					GunAnimation.CrossFade("Shoot",0.5f,PlayMode.StopAll);

					Invoke("Reload",0.1f);

					ReloadClip.Play();





				}
				CanFire = true;
				Destroy(bulletHandler, 1.5f);

				ShootCounter++;


			}

		}

		if(zooming)
		{
			Player.GetComponent<myJoystickInputControll>().inputSpeed = 5;
			Camera.main.fieldOfView += (10 - Camera.main.fieldOfView) / 10;
		}
		else
		{
			Player.GetComponent<myJoystickInputControll>().inputSpeed = 30;
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, FOV, Time.deltaTime * 4f);
		}

	}


	public void FireButtonDown()
	{


		FireButtonPressed = true;
	}

	public void FireButtonUp()
	{


		FireButtonPressed = false;
	}

	void Reload()
	{

		GunAnimation.CrossFade("Bolt",0.3f,PlayMode.StopAll);
	}

	public void ZoomButton()
	{ 



		zooming = !zooming;
		ZoomSound.Play();
		CrossHairs[0].enabled = !zooming;
		GunView.enabled = !zooming;
		CrossHairs[1].enabled = zooming;






	}

	void ResetEverything()
	{

		Start();

	}





	

	public void LevelFailMethod()
	{
		if(!levelFail)
		{
			levelFail = true;
			AdManager.instence.ShowInterstitial();
			print("LevelFail");
			TotalKillsFail.text= totalKills.ToString();
			NoOfBulletsFiredFail.text = ShootCounter.ToString();
			CoinsFail.text = PlayerPrefs.GetInt("Coins").ToString();
			LevelFailedPanel.SetActive(true);
		}
		
	}

	public void  LevelCompleteMethod()
	{
		
		if(PlayerPrefs.GetInt("CurrentLevel")==PlayerPrefs.GetInt("Level")+1 && PlayerPrefs.GetInt("Level")<19)
		{
			
			if(TotalDeath[currentLevel-1] == totalKills && !GameOver)
			{
				PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
				PlayerPrefs.SetInt("CurrentLevel",PlayerPrefs.GetInt("CurrentLevel")+1);
				GameOver = true;
				TotalKillspass.text= totalKills.ToString();
				NoOfBulletsFiredpass.text = ShootCounter.ToString();
				PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+90);
				Coinspass.text = PlayerPrefs.GetInt("Coins").ToString();
				levelCompletePanel.SetActive(true);
				AdManager.instence.ShowInterstitial();

			}

		}


		else if(PlayerPrefs.GetInt("CurrentLevel")<21)
		{
			
			if(TotalDeath[currentLevel-1] == totalKills && !GameOver)
			{
				PlayerPrefs.SetInt("CurrentLevel",PlayerPrefs.GetInt("CurrentLevel")+1);//For next level
				GameOver = true;
				TotalKillspass.text= totalKills.ToString();
				NoOfBulletsFiredpass.text = ShootCounter.ToString();
				PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+90);
				Coinspass.text = PlayerPrefs.GetInt("Coins").ToString();
				levelCompletePanel.SetActive(true);
				AdManager.instence.ShowInterstitial();

			}



		}
	}

	public void PauseMethod()
	{
		AdManager.instence.ShowInterstitial();
		PausePanel.SetActive(true);
	}

	public void ResumeMethod()
	{
		PausePanel.SetActive(false);
	}

	public void MainMenuMethod()
	{
		AdManager.instence.ShowUnityAd();
		Loading.SetActive(true);
		Application.LoadLevel(1);
	}

	public void RestartMethod()
	{
		AdManager.instence.ShowInterstitial();
		Loading.SetActive(true);
		Application.LoadLevel(Application.loadedLevel);

	}

	public void NextLevelMethod()
	{
		AdManager.instence.ShowChartBoost();
		Loading.SetActive(true);
		Application.LoadLevel(Application.loadedLevel);

	}

	public void InstructionMethod()
	{
		InstructionSound.Play();
		if(currentLevel==1)
		{
			InstructionText.text = "There is a smuggler standing somewhere. He is making a deal of drugs on call. Find him and kill that Bad Guy by HEADSHOT ! You have only 2 bullets.";
		}
		else if(currentLevel==2)
		{
			InstructionText.text = "There is a rapist in street. Go kill him before he leaves the town. You have only 1 bullet.";
		}
		else if(currentLevel==3)
		{
			InstructionText.text = "A Guy has explosives. It is very dangerous. Kill him in a single fire. Make sure he is dead by a HEADSHOT. You have only 1 bullet.";
		}
		else if(currentLevel==4)
		{
			InstructionText.text = "Kill two drug dealers in town. Make sure they are killed by HEADSHOTS ! You have only 2 bullets.";
		}
		else if(currentLevel==5)
		{
			InstructionText.text = "Kidnapper has kidnapped a lady, he is with gun. Save the lady. Kill that Kidnapper ! You have only 1 bullet.";
		}
		else if(currentLevel==6)
		{
			InstructionText.text = "Two gangster are going to meet and deal. Kill both of them ! You have only 3 bullets.";
		}
		else if(currentLevel==7)
		{
			InstructionText.text = "Kill the terrorist by a perfect HEADSHOT ! You have only 1 bullet.";
		}
		else if(currentLevel==8)
		{
			InstructionText.text = "Kill the smugglers and thier BOSS ! You have only 4 bullets.";
		}
		else if(currentLevel==9)
		{
			InstructionText.text = "Save the hostages from terrorist. He is going to shoot the hostages. Kill him by a perfect HEADSHOT ! You have only 1 bullet.";
		}
		else if(currentLevel==10)
		{
			InstructionText.text = "Kill all the bad guys. JUST KILL THEM ALL. Don't let them escape the town. You have only 3 bullets.";
		}
		else if(currentLevel==11)
		{
			InstructionText.text = "There is a Rapist standing somewhere. Kill that Bad Guy ! You have only 1 bullet.";
		}
		else if(currentLevel==12)
		{
			InstructionText.text = "There is a gangster passing by in street. Go kill him before he leaves the town. You have only 1 bullet.";
		}
		else if(currentLevel==13)
		{
			InstructionText.text = "There is a searial kill. He is very dangerous. Kill him. You have only 1 bullet.";
		}
		else if(currentLevel==14)
		{
			InstructionText.text = "Kill two Rowdies in town. Make sure they are killed by HEADSHOTS ! You have only 2 bullets.";
		}
		else if(currentLevel==15)
		{
			InstructionText.text = "Kidnapper has kidnapped a lady, He is with gun. Save the lady. Kill that Kidnapper before he shoots the lady ! You have only 1 bullet.";
		}
		else if(currentLevel==16)
		{
			InstructionText.text = "Two gangster are going to meet and deal. Kill both of them ! You have only 2 bullets.";
		}
		else if(currentLevel==17)
		{
			InstructionText.text = "Kill the terrorist by a perfect HEADSHOT ! You have only 1 bullet.";
		}
		else if(currentLevel==18)
		{
			InstructionText.text = "Kill the smugglers and thier BOSS ! You have only 4 bullets.";
		}
		else if(currentLevel==19)
		{
			InstructionText.text = "Save the hostages from terrorist. He is going to shoot the hostages. Kill him by a perfect HEADSHOT ! You have only 1 bullet.";
		}
		else if(currentLevel==20)
		{
			InstructionText.text = "Kill all the bad guys. JUST KILL THEM ALL. Don't let them escape the town. You have only 3 bullet.";
		}

		InstructionPannel.SetActive(true);
	}

	public void CloseDailogue(GameObject gm)
	{
		InstructionSound.Stop();
		gm.SetActive(false);
		RogerThat.Play();
		ShootingUI.SetActive(true);

	}


	void CallGameOver()
	{
		if(GameOver == false)
		{
			LevelFailMethod();
		}

		callGO = false;
	}

}
