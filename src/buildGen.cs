/*
 * Runs the player's per-frame loop for a wave-based placement game. Number keys and the scroll
 * wheel set a shared slot index, which decides the held model shown and what a left click spawns:
 * a mouse raycast places the item and its price is taken from the static balance smallLoan. A
 * 1000-frame countdown advances waveNumber and spawns enemy prefabs at x = -150, with counts that
 * grow with the wave. Collisions with enemies add money, or add to govDep in the level named "h".
 * A negative balance sets the game-over lock and saves the best wave once, and OnGUI draws that
 * state, the HUD and the +$/-$ labels that earn and spend trigger.
 */
using UnityEngine;

public class buildGen : MonoBehaviour {

    /// <summary>
    /// Gates wall placement and wrench use; it is cleared after either and restored by Update once
    /// time reaches timeNoPlace.
    /// </summary>
    bool placeW = true;
    /// <summary>
    /// Frames placement stays blocked after a wall or wrench click; with 1, placement is allowed
    /// again on the next frame.
    /// </summary>
    int timeNoPlace = 1;
    public GameObject wallT1R;
    public GameObject wallT1W;
    public GameObject wallT1B;
    public GameObject wallT3;
    public GameObject wallT4;
    public GameObject fence1;
    public GameObject spring1;
    public GameObject barb1;
    public GameObject bullet1;
    public GameObject mexican1;
    public GameObject mexican2;
    public GameObject mexican3;
    public GameObject isis1;
    public GameObject van1;
    public GameObject police1;
    /// <summary>
    /// Seconds elapsed in the current wave, from 0 to under 60, shown on screen as timecountI.
    /// </summary>
    float timecount;
    int timecountI;
    public GameObject drugs1;
    public GameObject wrench;
    public GameObject a1;
    public GameObject a2;
    public GameObject a3;
    public GameObject a4;
    public GameObject a5;
    public GameObject a6;
    public GameObject a7;
    public GameObject a8;
    public GameObject a9;
    public GameObject a10;
    public GameObject a11;
    public GameObject a12;
    /// <summary>
    /// Frames left until the next wave; Update subtracts 1 per frame and resets it to 1000 at each
    /// wave.
    /// </summary>
    float timer = 1000;
    public GameObject canvas;
    /// <summary>
    /// Total seconds of earlier waves, subtracted so the on-screen clock restarts at each wave.
    /// </summary>
    float timeCountSub = 0;
    /// <summary>
    /// Static so other scripts can request the a12 sound; Update plays it once and clears the flag.
    /// </summary>
    public static bool playDreg = false;

    /// <summary>
    /// Prices deducted from smallLoan: spring, barb, rifle shot, wall, then the three wrench
    /// upgrades.
    /// </summary>
    int springP = 5000;
    int barbP = 10;
    int bulletP = 3;
    int wallT2P = 1000;
    int wallT1P = 10000;
    int wallT3P = 100000;
    int wallT4P = 1000000;
    /// <summary>
    /// Highest slot index; the scroll wheel wraps between 0 and this value, giving six slots.
    /// </summary>
    int slotNumAmt = 5;

    /// <summary>
    /// Frames since the last wall or wrench click, compared against timeNoPlace.
    /// </summary>
    int time = 0;
    /// <summary>
    /// Rotates the colour variant a wallT2 upgrade produces: 1 gives wallT1B, 2 wallT1R, 3 wallT1W
    /// and back to 0.
    /// </summary>
    int cycleNum = 0;
    int mexCnt = 0;
	int mexCntUp = 0;
    int mexCnt2 = 0;
    int mexCntUp2 = 0;
    int mexCnt3 = 0;
    int mexCntUp3 = 0;
    int isisCnt = 0;
	int isisCntUp = 0;
    /// <summary>
    /// Shown on the HUD outside "h"; this class only reads it.
    /// </summary>
    public static int numOfCross = 0;
    int multiplyer = 0;
    int vanCnt = 0;
	int vanCntUp = 0;
    int drugsCnt = 0;
	int drugsCntUp = 0;
    /// <summary>
    /// The player's balance, static so other scripts can change it; below zero the game is over.
    /// </summary>
    public static int smallLoan = 1000000;
    /// <summary>
    /// Amounts and flags for the floating -$ and +$ labels, set by spend and earn and cleared by
    /// OnGUI.
    /// </summary>
    static int spendS = 0;
    static int earnS = 0;
    int timerM = 0;
    int timerM2 = 0;
    static bool booM = false;
    static bool booM2 = false;
    float randyZ;
    public static int waveNumber = 0;
    bool helpGui = false;
    /// <summary>
    /// Once set, it stays set until Enter is pressed, even if the balance recovers.
    /// </summary>
    public static bool gameOverLock = false;
    /// <summary>
    /// Selected item slot, 0 to 5, read by the held-model display, the click handling, collisions
    /// and the HUD.
    /// </summary>
    public static int slotNum;
    public GameObject muzzleflash;
    public GameObject m4;
    public GameObject bulletHIT;
    public GameObject barb1HOLD;
    public GameObject wallTHOLD;
    public GameObject spring1HOLD;
    public GameObject cop1HOLD;
    /// <summary>
    /// True while the last collision was with a "t"-tagged object; Space clears it.
    /// </summary>
    public bool collsionT;
    /// <summary>
    /// Counter raised by enemy collisions in the level named "h" and reset on game start and
    /// restart.
    /// </summary>
    public static int govDep = 0;
    /// <summary>
    /// Ensures the game-over save runs once; it is not cleared again, so it allows one save per
    /// scene load.
    /// </summary>
    bool saved = false;
    public GameObject can;
    /// <summary>
    /// Set when Escape frees the cursor; while true, the menu canvas shows and clicks place
    /// nothing, until SendMessage("off") clears it.
    /// </summary>
    public bool cs = false;

    void Start () {
    // The game's state is static and survives scene loads, so every load resets the starting
    // balance, the wave, the game-over lock and the deposits here.
    smallLoan = 1000000;
    waveNumber = 0;
    gameOverLock = false;
    govDep = 0;
    }
	
	/// <summary>
	/// Order matters: the held-model display and game-over checks run before the wave timer, and
	/// the click handling comes last so a rifle shot can re-enable the muzzle flash this same
	/// frame.
	/// </summary>
	void Update () {
    // Raises saveStats.money to at least the current balance, so it ends up holding the highest
    // balance reached.
    if(saveStats.money < smallLoan) { saveStats.money = smallLoan; }
    if(playDreg) {
        a12.GetComponent<AudioSource>().Play();
        playDreg = false;
    }
    if(Input.GetKeyDown("space")) {
        collsionT = false;
    }
    // a11 is shown only while touching a "t" object and holding a movement key.
    if(collsionT) {
        if(Input.GetKey("w")||Input.GetKey("a")||Input.GetKey("s")||Input.GetKey("d")) {
            a11.SetActive(true);
        }
        else {
            a11.SetActive(false);
        }
    }
    else {
        a11.SetActive(false);
    }
    // Keys 1 to 6 select slots 0 to 5; the else-if chain takes only one key per frame.
    if(Input.GetKeyDown("1")) {
        slotNum = 0;
    }
    else if(Input.GetKeyDown("2")) {
        slotNum = 1;
    }
    else if(Input.GetKeyDown("3")) {
        slotNum = 2;
    }
    else if(Input.GetKeyDown("4")) {
        slotNum = 3;
    }
    else if(Input.GetKeyDown("5")) {
        slotNum = 4;
    }
    else if(Input.GetKeyDown("6")) {
        slotNum = 5;
    }
    // Hidden every frame; a rifle shot later in Update turns it on, so the flash lasts one frame.
    muzzleflash.SetActive(false);
    float scr = Input.GetAxis("Mouse ScrollWheel"); 
    // Forward scroll steps down and wraps 0 to 5; backward steps up and wraps 5 to 0. From slot 0,
    // one forward notch selects slot 5, the wrench.
    if(scr > 0) // forward
    {  
        if(slotNum == 0) {
            slotNum = slotNumAmt;
        }
        else {
            slotNum -= 1;
        }
    }
    else if (scr < 0) // backwards
    {
       if(slotNum == slotNumAmt) {
            slotNum = 0;
        }
        else {
            slotNum += 1;
        }
    }
    // Outside "h" each of the six slots has its own held model, and all but the selected one are
    // hidden.
    if(Application.loadedLevelName != "h")
    {
    if(slotNum == 4) {
        if(Application.loadedLevelName != "h")
            m4.SetActive(true);
    }
    else {
        m4.SetActive(false);
    }
    if(slotNum == 3) {
        if(Application.loadedLevelName != "h")
            barb1HOLD.SetActive(true);
    }
    else {
        barb1HOLD.SetActive(false);
    }
    if(slotNum == 2) {
        if(Application.loadedLevelName != "h")
            spring1HOLD.SetActive(true);
    }
    else {
        spring1HOLD.SetActive(false);
    }
    if(slotNum == 1) {
        if(Application.loadedLevelName != "h")
            cop1HOLD.SetActive(true);
    }
    else {
        cop1HOLD.SetActive(false);
    }
    if(slotNum == 5) {
        if(Application.loadedLevelName != "h")
            wrench.SetActive(true);
    }
    else {
        wrench.SetActive(false);
    }
    if(slotNum == 0) {
        if(Application.loadedLevelName != "h")
            wallTHOLD.SetActive(true);
    }
    else {
        wallTHOLD.SetActive(false);
    }
    }
    else {
        // In "h" only two held models exist: slot 1 shows the spring holder and slot 0 the rifle.
        if(slotNum == 1) {
            spring1HOLD.SetActive(true);
        }
        else {
            spring1HOLD.SetActive(false);
        }
        if(slotNum == 0) {
            m4.SetActive(true);
        }
        else {
            m4.SetActive(false);
        }
}
    // Entering game over also re-enters this block on every later frame, because the lock is
    // tested along with the balance.
    if (smallLoan < 0 || gameOverLock) 
	{
        gameOverLock = true;
        if(!saved)
        {
            // Saves the wave reached only if it beats the stored best.
            if(saveStats.waveNum < waveNumber) {
                saveStats.waveNum = waveNumber;
            }
            saveStats.Save();
            saved = true;
        }
        // Enter clears the lock and loads the title screen; Start sets the balance back to 1000000
        // on the next load.
        if (Input.GetKeyDown("return")) 
		{
            gameOverLock = false;
            smallLoan = 0;
            govDep = 0;
            Application.LoadLevel ("title-screen");
        }
        // On the game-over screen, T outside "h" or H in "h" opens a web page, matching the text
        // OnGUI draws.
        if(Application.loadedLevelName != "h") 
		{
            if(Input.GetKeyDown("t")) {
                Application.OpenURL("https://www.donaldjtrump.com/positions/immigration-reform");
            }
        }
        else {
            if(Input.GetKeyDown("h")) {
                Application.OpenURL("https://www.hillaryclinton.com/issues/immigration/");
            }
        }
    }
    // While Escape is held the cursor is freed and shown; it stays free afterward because cs
    // remains true.
    if (Input.GetKey (KeyCode.Escape))
		{
            Cursor.lockState = CursorLockMode.None;
            cs = true;
            Cursor.visible = true;
        }
        else if(!cs) {
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
        }
    // can is the menu canvas, visible exactly while cs is set.
    if(cs) {
        can.SetActive(true);
    }
    else {
        can.SetActive(false);
    }
    // With timeNoPlace 1, a click that resets time to 0 blocks placement for the next frame only.
    if(time >= timeNoPlace) {
        placeW = true;
    }
    time++;
    timer -=1;
    // Example: if a wave ends 16.7 s after load, timeCountSub becomes 16.7 and the clock restarts
    // at 0 for the next wave.
    timecount = (Time.timeSinceLevelLoad - timeCountSub) % 60;
    timecountI = (int)timecount;
    if (timer <= 0) {
        // During game over the wave number stops rising, but this block still spawns enemies.
        if(!gameOverLock) {
            waveNumber++;
        }
        timeCountSub += timecount;
        timer = 1000;
        // Counts come from the wave number and are kept between waves until reassigned. Wave 1
        // gives one mexican1; wave 15 gives 15 mexican1 and 12 mexican2; wave 20 gives 20, 15 and
        // 10 of the three, plus one van and one isis1.
        multiplyer = waveNumber;
        if(waveNumber >= 1) { 
            mexCnt = multiplyer;
            if(mexCnt > 20) {
                mexCnt = 20;
            }
        }
        if(waveNumber >= 15) { 
            mexCnt2 = multiplyer - 3;
            if(mexCnt2 > 15) {
                mexCnt2 = 15;
            }
            if(waveNumber >= 20) { 
                mexCnt3 = multiplyer - 5;
                if(mexCnt3 > 10) {
                    mexCnt3 = 10;
                }
            }
                if(waveNumber >= 16) { 
                    vanCnt = multiplyer - 15;
                    if(vanCnt > 1) {
                        vanCnt = 1;
                    }
                    if(waveNumber >= 20) { 
                        isisCnt = multiplyer - 19;
                        if(isisCnt > 1) {
                            isisCnt = 5;
                        }
                        // From wave 26 one drugs1 joins each wave.
                        if(waveNumber >= 26) { 
                            drugsCnt = multiplyer - 25;
                            if(drugsCnt > 1) {
                                drugsCnt = 1;
                            }
                        }
                    }
                }
        }
        // Each loop spawns its count of prefabs at x = -150, y = 1 and a random z between -126 and
        // 344; a count of 0 spawns none.
        int i = 1;
        while (i <= mexCnt) {
        i++;
        randyZ = Random.Range(-126f, 344f);
        GameObject.Instantiate(mexican1, new Vector3(-150f, 1f, randyZ), Quaternion.identity);
        }
        i = 1;
        while (i <= mexCnt2) {
        i++;
        randyZ = Random.Range(-126f, 344f);
        GameObject.Instantiate(mexican2, new Vector3(-150f, 1f, randyZ), Quaternion.identity);
        }
        i = 1;
        while (i <= mexCnt3) {
        i++;
        randyZ = Random.Range(-126f, 344f);
        GameObject.Instantiate(mexican3, new Vector3(-150f, 1f, randyZ), Quaternion.identity);
        }
        i = 1;
        while (i <= vanCnt) {
        i++;
        randyZ = Random.Range(-126f, 344f);
        GameObject.Instantiate(van1, new Vector3(-150f, 1f, randyZ), Quaternion.identity);
        }
        i = 1;
        while (i <= isisCnt) {
        i++;
        randyZ = Random.Range(-126f, 344f);
        GameObject.Instantiate(isis1, new Vector3(-150f, 1f, randyZ), Quaternion.identity);
        }
        i = 1;
        while (i <= drugsCnt) {
        i++;
        randyZ = Random.Range(-126f, 344f);
        GameObject.Instantiate(drugs1, new Vector3(-150f, 1f, randyZ), Quaternion.identity);
        }
        i = 0;
    }

        // Clicks act only when placement is allowed and the cursor is locked; the ray starts at
        // the mouse position on the main camera.
        if(Input.GetMouseButtonDown(0) && placeW) {
            if(cs == false) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Slot 0 places a fence 1 unit above a hit within 50 units for 1000. Any hit clears
            // placeW, even when the balance is too low.
            if(slotNum == 0) {
                if(Application.loadedLevelName != "h")
                {
                if (Physics.Raycast(ray, out hit, 50f)) {
                if(smallLoan >= wallT2P) {
                GameObject.Instantiate(fence1, new Vector3(hit.point.x, hit.point.y + 1f, hit.point.z), Quaternion.identity);
                smallLoan -= wallT2P;
                spend(wallT2P);
                playSound2();
                }
                placeW = false;
                time = 0;
            }
            }
            }
            else if(slotNum == 1) {
                // Outside "h", slot 1 spawns a police unit above the player for 50000, with no
                // raycast. In "h", it places a spring at the hit point and deducts 1000.
                if(Application.loadedLevelName != "h")
                {
                if(smallLoan >= 50000) {
                GameObject.Instantiate(police1, new Vector3(transform.position.x + 0.3f, transform.position.y + 5f, transform.position.z), Quaternion.identity);
                smallLoan -= 50000;
                spend(50000);
                playSoundPolice();
                }
                }
                else if (Physics.Raycast(ray, out hit, 50f)) {
                GameObject.Instantiate(spring1, new Vector3(hit.point.x, hit.point.y, hit.point.z), Quaternion.identity);
                smallLoan -= 1000;
                spend(1000);
                }
            }
            else if(slotNum == 2) {
                // Slot 2 places a spring within 100 units for 5000.
                if(Application.loadedLevelName != "h") {
            if (Physics.Raycast(ray, out hit, 100f)) {
                if(smallLoan >= springP) {
                GameObject.Instantiate(spring1, new Vector3(hit.point.x, hit.point.y, hit.point.z), Quaternion.identity);
                smallLoan -= springP;
                spend(springP);
                }
            }
                }
            }
            //barb roll
            else if(slotNum == 3) {
                // Slot 3 places barb wire within 100 units for 10; the barb script later retags
                // it.
                if(Application.loadedLevelName != "h") {
            if (Physics.Raycast(ray, out hit, 100f)) {
                if(smallLoan >= barbP) {
                GameObject.Instantiate(barb1, new Vector3(hit.point.x, hit.point.y, hit.point.z), Quaternion.identity);
                smallLoan -= barbP;
                spend(barbP);
                }
            }
                }
            }
            else if(slotNum == 4) {
                // Slot 4 fires within 10000 units for 3 per shot, spawning a hit effect and a
                // bullet at the hit point.
                if(Application.loadedLevelName != "h") {
            if (Physics.Raycast(ray, out hit, 10000f)) {
                if(smallLoan >= bulletP) {
                    muzzleflash.SetActive(true);
                    playShot();
                    GameObject.Instantiate(bulletHIT, new Vector3(hit.point.x, hit.point.y, hit.point.z), Quaternion.identity);
                    GameObject.Instantiate(bullet1, new Vector3(hit.point.x, hit.point.y, hit.point.z), Quaternion.identity);
                    smallLoan -= bulletP;
                    spend(bulletP);
                }
            }
                }
            }
            else if(slotNum == 5) {
                // The wrench upgrades by the tag of the object hit: wallT2 becomes a wallT1
                // variant for 10000, wallT1 becomes wallT3 for 100000, and wallT3 becomes wallT4
                // for 1000000. The old object is destroyed. The starting 1000000 exactly affords
                // one wallT4 upgrade, leaving 0.
                if(Application.loadedLevelName != "h")
                {
            if (Physics.Raycast(ray, out hit, 50f)) {
                if(hit.collider.gameObject.tag == "wallT2") {
                if(smallLoan >= wallT1P) {
                    // Three wallT2 upgrades in a row give blue, red, then white, and the third
                    // resets the rotation.
                    cycleNum++;
                    if (cycleNum == 1) {
                        GameObject.Instantiate(wallT1B, new Vector3(hit.transform.position.x , hit.transform.position.y + 4f, hit.transform.position.z), Quaternion.identity);
                    }
                    else if (cycleNum == 2) {
                        GameObject.Instantiate(wallT1R, new Vector3(hit.transform.position.x , hit.transform.position.y + 4f, hit.transform.position.z), Quaternion.identity);
                    }
                    else if(cycleNum == 3) {
                        GameObject.Instantiate(wallT1W, new Vector3(hit.transform.position.x , hit.transform.position.y + 4f, hit.transform.position.z), Quaternion.identity);
                        cycleNum = 0;
                    }
                    smallLoan -= wallT1P;
                    spend(wallT1P);
                    playSound2();
                    Destroy(hit.collider.gameObject);
                }
                placeW = false;
                time = 0;
            }
            else if(hit.collider.gameObject.tag == "wallT1") {
                if(smallLoan >= wallT3P) {
                    cycleNum++;
                    // Raised to 5 units below the hit object, and cycleNum reset, so the next
                    // wallT2 upgrade restarts at wallT1B.
                    GameObject.Instantiate(wallT3, new Vector3(hit.transform.position.x , hit.transform.position.y - 5f, hit.transform.position.z), Quaternion.identity);
                    cycleNum = 0;
                    smallLoan -= wallT3P;
                    spend(wallT3P);
                    playSound2();
                    Destroy(hit.collider.gameObject);
                }
                placeW = false;
                time = 0;
            }
            else if(hit.collider.gameObject.tag == "wallT3") {
                if(smallLoan >= wallT4P) {
                    cycleNum++;
                    // wallT4 takes the old wall's exact position.
                    GameObject.Instantiate(wallT4, new Vector3(hit.transform.position.x , hit.transform.position.y, hit.transform.position.z), Quaternion.identity);
                    cycleNum = 0;
                    smallLoan -= wallT4P;
                    spend(wallT4P);
                    playSound2();
                    Destroy(hit.collider.gameObject);
                }
                placeW = false;
                time = 0;
            }
                }
                }
            }
        }
}
}

/// <summary>
/// a10 holds the rifle shot sound.
/// </summary>
void playShot() {
    a10.GetComponent<AudioSource>().Play();
}

    /// <summary>
    /// Every collision overwrites collsionT, so touching anything other than "t" clears it.
    /// </summary>
    void OnCollisionEnter(Collision col) {
        if(col.gameObject.tag == "t") {
            collsionT = true;
        }
        else {
            collsionT = false;
        }
        // Outside "h" each of the three mexican tags pays 20000 and is removed. In "h" they are
        // removed only while slot 0 is held, adding 1 to govDep. Nothing happens during game over.
        if(col.gameObject.tag == "mexican1" && !gameOverLock) {
            if(Application.loadedLevelName != "h")
            {
            smallLoan += 20000;
            earn(20000);
            Destroy(col.gameObject);
            playSound();
            }
            else {
                if(slotNum == 0) {
                    govDep += 1;
                    a1.GetComponent<AudioSource>().Play();
                    Destroy(col.gameObject);
                }
            }
        }
        else if(col.gameObject.tag == "mexican2" && !gameOverLock) {
            if(Application.loadedLevelName != "h")
            {
            smallLoan += 20000;
            earn(20000);
            Destroy(col.gameObject);
            playSound();
            }
            else {
                if(slotNum == 0) {
                    govDep += 1;
                    a1.GetComponent<AudioSource>().Play();
                    Destroy(col.gameObject);
                }
            }
        }
        else if(col.gameObject.tag == "mexican3" && !gameOverLock) {
            if(Application.loadedLevelName != "h")
            {
            smallLoan += 20000;
            earn(20000);
            Destroy(col.gameObject);
            playSound();
            }
            else {
                if(slotNum == 0) {
                    govDep += 1;
                    a1.GetComponent<AudioSource>().Play();
                    Destroy(col.gameObject);
                }
            }
        }
        else if(col.gameObject.tag == "truck1" && !gameOverLock) {
            if(Application.loadedLevelName == "h") {
                if(slotNum == 0) {
                govDep += 5;
                a1.GetComponent<AudioSource>().Play();
                Destroy(col.gameObject);
                }
            }
        }
        else if(col.gameObject.tag == "drugs" && !gameOverLock && Application.loadedLevelName == "h" && slotNum == 0) {
            govDep += 10;
            a1.GetComponent<AudioSource>().Play();
            Destroy(col.gameObject);
        }
    }
    /// <summary>
    /// Ignored during game over; otherwise it records the amount for the +$ label, and a later call
    /// replaces an amount still on screen.
    /// </summary>
    public static void earn(int amt) {
        if(!gameOverLock) { 
        earnS = amt;
        booM2 = true;
        }
    }
    /// <summary>
    /// Unlike earn it has no game-over check; the latest amount replaces any -$ label already
    /// showing.
    /// </summary>
    public static void spend(int amt) {
        spendS = amt;
        booM = true;
    }
    public void playSound() {
        // Integer Random.Range excludes the maximum, so randy is 1 to 4 and one of four sounds
        // plays.
        int randy = Random.Range(1, 5);
        AudioSource audio = a1.GetComponent<AudioSource>();
        AudioSource audio2 = a2.GetComponent<AudioSource>();
        AudioSource audio3 = a3.GetComponent<AudioSource>();
        AudioSource audio4 = a4.GetComponent<AudioSource>();
        switch(randy) {
            case 1:
            audio.Play();
            break;
            case 2:
            audio2.Play();
            break;
            case 3:
            audio3.Play();
            break;
            case 4:
            audio4.Play();
            break;
        }
    }
    void playSound2() {
        // Picks one of the four placement sounds a5 to a8, as playSound does.
        int randy = Random.Range(1, 5);
        AudioSource audio5 = a5.GetComponent<AudioSource>();
        AudioSource audio6 = a6.GetComponent<AudioSource>();
        AudioSource audio7 = a7.GetComponent<AudioSource>();
        AudioSource audio8 = a8.GetComponent<AudioSource>();
        switch(randy) {
            case 1:
            audio5.Play();
            break;
            case 2:
            audio6.Play();
            break;
            case 3:
            audio7.Play();
            break;
            case 4:
            audio8.Play();
            break;
        }
    }

    void playSoundPolice() {
        // With the range 1 to 2, randy is always 1, so a9 plays each time.
        int randy = Random.Range(1, 2);
        AudioSource audio9 = a9.GetComponent<AudioSource>();
        switch(randy) {
            case 1:
            audio9.Play();
            break;
            default:
            break;
        }
    }

    /// <summary>
    /// String commands from the menu: "off" relocks the cursor via cs, "mm" loads the title screen,
    /// and "ext" quits.
    /// </summary>
    void SendMessage(string str) {
        if(str == "off") {
            cs = false;
        }
        else if(str == "mm") {
            Application.LoadLevel ("title-screen");
        }
        else if(str == "ext") {
            Application.Quit();
        }
    }

     /// <summary>
     /// A new style is built on every call. OnGUI can run several times per frame, so the 100-step
     /// label timers below count calls, not frames.
     /// </summary>
     void OnGUI() {
        GUIStyle customGUIStyle = new GUIStyle();
        if (smallLoan < 0 || gameOverLock) 
		{
            customGUIStyle.fontSize = 100;
        customGUIStyle.normal.textColor = Color.red;
        string gameOverText = "gameover";
        // Offsets scale with the 8 characters of "gameover"; for example, the title sits 240
        // pixels left of the screen centre.
        GUI.Label(new Rect(Screen.width / 2 - ((gameOverText.Length)*30), Screen.height / 2 - ((gameOverText.Length)*11), 100, 800), " " + "gameover", customGUIStyle);
        customGUIStyle.fontSize = 30;
        customGUIStyle.normal.textColor = Color.white;
            GUI.Label(new Rect(Screen.width / 2 - ((gameOverText.Length)*6), Screen.height / 2, 100, 800), "press enter to restart", customGUIStyle);
            customGUIStyle.fontSize = 100;
            customGUIStyle.normal.textColor = Color.white;
            if(Application.loadedLevelName != "h")
            {
                GUI.Label(new Rect(Screen.width / 2 - ((gameOverText.Length)*45), Screen.height / 2 + 100, 100, 800), "Press 'T' to read", customGUIStyle);
                GUI.Label(new Rect(Screen.width / 2 - ((gameOverText.Length)*90), Screen.height / 2 + 200, 100, 800), "Trump's Immigration Reform Plan", customGUIStyle);
            }
            else {
                GUI.Label(new Rect(Screen.width / 2 - ((gameOverText.Length)*45), Screen.height / 2 + 100, 100, 800), "Press 'H' to read", customGUIStyle);
                GUI.Label(new Rect(Screen.width / 2 - ((gameOverText.Length)*90), Screen.height / 2 + 200, 100, 800), "Hillary's Immigration Reform Plan", customGUIStyle);
            }
        // The translucent black GUI.color tints every GUI element drawn after this point in the
        // call, and the HUD canvas is hidden.
        GUI.color = new Color(0f, 0f, 0f, 0.5f);
        canvas.SetActive(false);
        }
    // HUD text is 50 pt, black outside "h" and white in "h".
    customGUIStyle.fontSize = 50;
        if(helpGui) {
            customGUIStyle.normal.textColor = Color.white;
            GUI.Label(new Rect(0, Screen.height - 70, 100, 800), "Scroll to change item, left click places items", customGUIStyle);
            customGUIStyle.normal.textColor = Color.black;
            GUI.color = new Color(0f, 0f, 0f, 0.5f);
        }
        if(Application.loadedLevelName != "h")
        {
        customGUIStyle.normal.textColor = Color.black;
        }
        else {
            customGUIStyle.normal.textColor = Color.white;
        }
        // Outside "h" the HUD adds numOfCross, the best wave and the highest saved balance.
        if(Application.loadedLevelName != "h") {
        GUI.Label(new Rect(0, 280, 100, 800), "#"+numOfCross, customGUIStyle);
        GUI.Label(new Rect(0, 400, 100, 800), "Highest Wave Amt: " + saveStats.waveNum, customGUIStyle);
        GUI.Label(new Rect(0, 500, 100, 800), "Highest $" + saveStats.money, customGUIStyle);
        }
        // The wave clock and wave number are drawn in both levels.
        GUI.Label(new Rect(0, 0, 100, 800), timecountI.ToString(), customGUIStyle);
        GUI.Label(new Rect(0, 70, 100, 800), "Wave:"+waveNumber, customGUIStyle);
        // Outside "h" the label names the selected item; in "h" only slots 0 and 1 have names.
        if(Application.loadedLevelName != "h") {
        if(slotNum == 0) {
            if(Application.loadedLevelName == "h") {
                customGUIStyle.normal.textColor = Color.red;
                GUI.Label(new Rect(0, 140, 100, 800), "Walls", customGUIStyle);
                customGUIStyle.normal.textColor = Color.white;
            }
            else {
            GUI.Label(new Rect(0, 140, 100, 800), "Walls", customGUIStyle);
            }
        }
        else if(slotNum == 1) {
            if(Application.loadedLevelName == "h") {
                customGUIStyle.normal.textColor = Color.red;
                GUI.Label(new Rect(0, 140, 100, 800), "Cops", customGUIStyle);
                customGUIStyle.normal.textColor = Color.white;
            }
            else {
            GUI.Label(new Rect(0, 140, 100, 800), "Cops", customGUIStyle);
            }
        }
        else if(slotNum == 2) {
           if(Application.loadedLevelName == "h") {
                customGUIStyle.normal.textColor = Color.red;
                GUI.Label(new Rect(0, 140, 100, 800), "Spring", customGUIStyle);
                customGUIStyle.normal.textColor = Color.white;
            }
            else {
            GUI.Label(new Rect(0, 140, 100, 800), "Spring", customGUIStyle);
            }
        }
        else if(slotNum == 3) {
            if(Application.loadedLevelName == "h") {
                customGUIStyle.normal.textColor = Color.red;
                GUI.Label(new Rect(0, 140, 100, 800), "Barb Wire", customGUIStyle);
                customGUIStyle.normal.textColor = Color.white;
            }
            else {
            GUI.Label(new Rect(0, 140, 100, 800), "Barb Wire", customGUIStyle);
            }
        }
        else if(slotNum == 4) {
            if(Application.loadedLevelName == "h") {
                customGUIStyle.normal.textColor = Color.red;
                GUI.Label(new Rect(0, 140, 100, 800), "Rifle", customGUIStyle);
                customGUIStyle.normal.textColor = Color.white;
            }
            else {
            GUI.Label(new Rect(0, 140, 100, 800), "Rifle", customGUIStyle);
            }
        }
        else if(slotNum == 5) {
            if(Application.loadedLevelName == "h") {
                customGUIStyle.normal.textColor = Color.red;
                GUI.Label(new Rect(0, 140, 100, 800), "Wrench", customGUIStyle);
                customGUIStyle.normal.textColor = Color.white;
            }
            else {
            GUI.Label(new Rect(0, 140, 100, 800), "Wrench", customGUIStyle);
            }
        }
        }
        else {
            if(slotNum == 0) {
                customGUIStyle.normal.textColor = Color.white;
                GUI.Label(new Rect(0, 140, 100, 800), "Handouts", customGUIStyle);
            }
            else if(slotNum == 1) {
                customGUIStyle.normal.textColor = Color.white;
                GUI.Label(new Rect(0, 140, 100, 800), "Ground Handouts", customGUIStyle);
            }
        }
        customGUIStyle.normal.textColor = Color.green;

        // The balance in green; the floating labels below are 40 pt.
        GUI.Label(new Rect(0, 210, 100, 800), "$"+smallLoan, customGUIStyle);
        customGUIStyle.fontSize = 40;
        // The +$ label stays at screen centre for 100 OnGUI calls, then clears.
        if(booM2) {
            GUI.Label(new Rect(Screen.width / 2, Screen.height / 2, 100, 800), "+$"+earnS, customGUIStyle);
            timerM2++;
            if(timerM2 >= 100) {
                timerM2 = 0;
                booM2 = false;
            }
        }
        // In "h" govDep takes the spot numOfCross uses elsewhere.
        if(Application.loadedLevelName == "h") {
            GUI.Label(new Rect(0, 280, 100, 800), "#"+govDep, customGUIStyle);
        }
        // The -$ label shows in red just below the +$ one, also for 100 calls.
        if(booM) {
            customGUIStyle.normal.textColor = Color.red;
            GUI.Label(new Rect(Screen.width / 2, Screen.height / 2 + 45, 100, 800), "-$"+spendS, customGUIStyle);
            timerM++;
            if(timerM >= 100) {
                timerM = 0;
                booM = false;
            }
        }
    }
}
