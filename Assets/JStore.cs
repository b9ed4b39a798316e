/*
 * Runs an in-app store screen on top of the Google Play billing plugin. Start registers this
 * instance as the shared one, hides the no-ads button if that purchase is already saved,
 * initializes billing, subscribes to its purchase and inventory events and asks for the inventory
 * of all eight products. Taps on the six buttons start a purchase, with the onTimeclick flag
 * keeping to one request until a success or failure event clears it. Both success handlers turn
 * each product id into a PlayerPrefs change and then rerun checkLocks so the no-ads button follows
 * the saved flag.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class JStore : MonoBehaviour
{
    private GUITexture Store_Text;
    private GUITexture noads;
    private GUITexture unlockguns;
    private GUITexture unlockgunslevels;
    private GUITexture Exit_BT;
    private GUITexture Buy1;
    private GUITexture Buy2;
    private GUITexture Buy3;
    public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;
	public GUITexture btn4;
	public GUITexture btn5;
	public GUITexture btn6;
    /// <summary>
    /// Assigned in Start, so it refers to the most recently started store.
    /// </summary>
    public static JStore mee;
    /// <summary>
    /// Set when a tap launches a purchase and cleared by the purchase success or failure handler;
    /// while it is true, further taps on the buttons are ignored.
    /// </summary>
    private bool onTimeclick;
    private bool mgamesclicked;
    public GameObject storeObj;
    private Vector3 Store_Textpos = new Vector3(0.4f, 0.85f, 2f);
    private Vector3 noadspos = new Vector3(0.06f, 0.19f, 1f);
    private Vector3 unlockgunspos = new Vector3(0.36f, 0.19f, 1f);
    private Vector3 unlockgunslevelspos = new Vector3(0.66f, 0.19f, 1f);
    private Vector3 Exit_BTpos = new Vector3(0f, 0f, 2f);
    private Vector3 Buy1pos = new Vector3(0.11f, 0.15f, 1f);
    private Vector3 Buy2pos = new Vector3(0.42f, 0.15f, 1f);
    private Vector3 Buy3pos = new Vector3(0.71f, 0.15f, 1f);
 
    // Use this for initialization
    void Start()
    {
        // Assigned first, so code that reads JStore.mee finds this instance as soon as Start runs.
        mee = this;
		// Runs before billing is initialized, so the button reflects the saved flag even if
		// billing never answers.
		checkLocks();
		
		string key 		= "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init( key );
		// The handlers are attached before queryInventory is called, so its answer reaches
		// queryInventorySucceededEvent.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		onTimeclick = false;
		string[] skus = new string[]{"com.daldalor.trainssimulatorsubway.noads", "com.daldalor.trainssimulatorsubway.30kcoins",
			"com.daldalor.trainssimulatorsubway.60kcoins", "com.daldalor.trainssimulatorsubway.90kcoins",
			"com.daldalor.trainssimulatorsubway.150kcoins", "com.daldalor.trainssimulatorsubway.300kcoins", "com.daldalor.trainssimulatorsubway.unlockalllevels", "com.daldalor.trainssimulatorsubway.unlockalltrains"};
		// The answer comes back later through queryInventorySucceededEvent or
		// queryInventoryFailedEvent.
		GoogleIAB.queryInventory(skus);

    }
	
	
	// The billing events outlive the store, so a gone store stops answering them.
	void OnDestroy()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}
	
	void checkLocks()
	{
		// A missing key reads back as an empty string, which does not equal "true", so the button
		// stays visible until a no-ads purchase is saved.
		if(PlayerPrefs.GetString(gameConfigs.NoAdsDone) == "true")
		{
			btn1.gameObject.SetActive(false);

		}
	}
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		onTimeclick = false;
		// These checks are separate ifs rather than an else-if chain, but a product id can match
		// only one of them. For example, a 30kcoins purchase on a saved balance of 5000 stores
		// 35000.
		if(purchase.productId == "com.daldalor.trainssimulatorsubway.noads")
		{			
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
			btn1.gameObject.SetActive(false);
		}		
		if(purchase.productId == "com.daldalor.trainssimulatorsubway.30kcoins")
		{
			PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + 30000     );
		}
		if(purchase.productId == "com.daldalor.trainssimulatorsubway.60kcoins")
		{
			PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + 60000     );
		}
		if(purchase.productId == "com.daldalor.trainssimulatorsubway.90kcoins")
		{
			PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + 90000     );
		}
		if(purchase.productId == "com.daldalor.trainssimulatorsubway.150kcoins")
		{
			PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + 150000     );
		}
		if(purchase.productId == "com.daldalor.trainssimulatorsubway.300kcoins")
		{
			PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + 300000     );
		}
		
		if(purchase.productId == "com.daldalor.trainssimulatorsubway.unlockalllevels")
		{
			// Overwrites the saved level count with 10, whatever value was stored before.
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,10);
		}
		
		if(purchase.productId == "com.daldalor.trainssimulatorsubway.unlockalltrains")
		{
			// The train purchase writes four separate flags, from train 2 through train 5.
			PlayerPrefs.SetString(gameEnum.Train2unlocked,"true");
			PlayerPrefs.SetString(gameEnum.Train3unlocked,"true");
			PlayerPrefs.SetString(gameEnum.Train4unlocked,"true");
			PlayerPrefs.SetString(gameEnum.Train5unlocked,"true");
		}
		
		checkLocks();
	}
	
	void purchaseFailedEvent( string error, int err)
	{
		// Clearing the flag lets the buttons respond again. The inventory query then reapplies
		// anything the account owns through queryInventorySucceededEvent.
		onTimeclick = false;
		string[] skus = new string[]{"com.daldalor.trainssimulatorsubway.noads", "com.daldalor.trainssimulatorsubway.30kcoins",
			"com.daldalor.trainssimulatorsubway.60kcoins", "com.daldalor.trainssimulatorsubway.90kcoins",
			"com.daldalor.trainssimulatorsubway.150kcoins", "com.daldalor.trainssimulatorsubway.300kcoins", "com.daldalor.trainssimulatorsubway.unlockalllevels", "com.daldalor.trainssimulatorsubway.unlockalltrains"};
		GoogleIAB.queryInventory(skus);
	}
	
	
	 /// <summary>
	 /// Inventory failures are ignored, and onTimeclick keeps whatever value it had.
	 /// </summary>
	 void queryInventoryFailedEvent( string error )
	{
	}
	
	
	 void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Check for Data //
		
		foreach(GooglePurchase s in purchases)
		{
			// Uses the same product-to-reward mapping as purchaseSucceededEvent for each purchase
			// in the returned list. Coin amounts are added on every successful query for each coin
			// entry listed.
			if(s.productId == "com.daldalor.trainssimulatorsubway.noads")
			{			
				PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
				btn1.gameObject.SetActive(false);
			}		
			if(s.productId == "com.daldalor.trainssimulatorsubway.30kcoins")
			{
				PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + 30000     );
			}
			if(s.productId == "com.daldalor.trainssimulatorsubway.60kcoins")
			{
				PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + 60000     );
			}
			if(s.productId == "com.daldalor.trainssimulatorsubway.90kcoins")
			{
				PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + 90000     );
			}
			if(s.productId == "com.daldalor.trainssimulatorsubway.150kcoins")
			{
				PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + 150000     );
			}
			if(s.productId == "com.daldalor.trainssimulatorsubway.300kcoins")
			{
				PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + 300000     );
			}
			
			if(s.productId == "com.daldalor.trainssimulatorsubway.unlockalllevels")
			{
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,10);
			}
			
			if(s.productId == "com.daldalor.trainssimulatorsubway.unlockalltrains")
			{
				PlayerPrefs.SetString(gameEnum.Train2unlocked,"true");
				PlayerPrefs.SetString(gameEnum.Train3unlocked,"true");
				PlayerPrefs.SetString(gameEnum.Train4unlocked,"true");
				PlayerPrefs.SetString(gameEnum.Train5unlocked,"true");
			}
		}
		checkLocks();
	}
	// Update is called once per frame
	void Update()
	{
		// GetMouseButtonDown(0) is true only in the frame the press starts, so one press gives one
		// call to MovingControls. Presses are skipped while WebViewTest.ismoreGamesShowing is
		// true.
		if (Input.GetMouseButtonDown(0))
		{
			if(!WebViewTest.ismoreGamesShowing)
				MovingControls(Input.mousePosition);
		}
	}
	
	
	 /// <summary>
	 /// The position is the mouse position in screen pixels, tested against each button's screen
	 /// rectangle.
	 /// </summary>
	 void MovingControls(Vector2 position)
	{

		// The first button that contains the tap sets onTimeclick. All later checks in the same
		// call then fail, so overlapping buttons start at most one purchase.
		if(btn1.GetScreenRect().Contains(position) && !onTimeclick)
		{
			
			GoogleIAB.purchaseProduct("com.daldalor.trainssimulatorsubway.noads", "payload that gets stored and returned");
			onTimeclick = true;
		}
		if(btn2.GetScreenRect().Contains(position) && !onTimeclick)
		{
			
			GoogleIAB.purchaseProduct("com.daldalor.trainssimulatorsubway.30kcoins", "payload that gets stored and returned");
			onTimeclick = true;
		}
		if(btn3.GetScreenRect().Contains(position) && !onTimeclick)
		{
			
			GoogleIAB.purchaseProduct("com.daldalor.trainssimulatorsubway.60kcoins", "payload that gets stored and returned");
			onTimeclick = true;
		}
		if(btn4.GetScreenRect().Contains(position) && !onTimeclick)
		{
			GoogleIAB.purchaseProduct("com.daldalor.trainssimulatorsubway.90kcoins", "payload that gets stored and returned");
			onTimeclick = true;
		}
		if(btn5.GetScreenRect().Contains(position) && !onTimeclick)
		{
			GoogleIAB.purchaseProduct("com.daldalor.trainssimulatorsubway.150kcoins", "payload that gets stored and returned");
			onTimeclick = true;
		}
		if(btn6.GetScreenRect().Contains(position) && !onTimeclick)
		{
			GoogleIAB.purchaseProduct("com.daldalor.trainssimulatorsubway.300kcoins", "payload that gets stored and returned");
			onTimeclick = true;
		}
        
    }
	
	/// <summary>
	/// These three methods start a purchase without checking or setting onTimeclick, so they can be
	/// called repeatedly. Their results still arrive through the same success and failure handlers.
	/// </summary>
	public void BuyNoads()
	{
		GoogleIAB.purchaseProduct("com.daldalor.trainssimulatorsubway.noads", "payload that gets stored and returned");
	}
	public void BuyTrains()
	{
		GoogleIAB.purchaseProduct("com.daldalor.trainssimulatorsubway.unlockalltrains", "payload that gets stored and returned");
		
	}
	public void BuyLevels()
	{
		GoogleIAB.purchaseProduct("com.daldalor.trainssimulatorsubway.unlockalllevels", "payload that gets stored and returned");
	}
}
