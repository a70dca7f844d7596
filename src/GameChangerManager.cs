/*
 * Runs the timed game changers that rearrange the two players' input zones. Update counts
 * GameChangerTime down and, at zero, random_game_changer_selection draws indices until isAvailable
 * accepts one, which also sets the bonus icon. ChangerSelection then hides every zone and calls
 * one initialiser, which shows one mirrored P1/P2 pair, places it and resets the countdown. For
 * changers 10 to 17, move_check shifts the shown pair a little every frame. V3 and V2 are scratch
 * vectors shared by every layout call, the random_* fields carry values from random_everything to
 * the initialiser that called it, and changerN carries the current changer to move_check.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameChangerManager : MonoBehaviour {
    public SpriteRenderer gamechangerspr;//sprite du gamechanger
    /// <summary>
    /// Seconds left before the next changer is drawn; each initialiser sets it again (2, 3 or 5),
    /// so it counts down from a fresh value after every pick.
    /// </summary>
    public float GameChangerTime;
    public GameObject BoutonP1oneTime;
    public GameObject BoutonP2oneTime;
    public GameObject BoutonP1hold;//les differentes zones de jeux visible
    public GameObject BoutonP2hold;
    public GameObject BoutonP1tap;
    public GameObject BoutonP2tap;
    public GameObject BoutonP1NoTap;
    public GameObject BoutonP2NoTap;
    public GameObject winbar;
    public GameObject Camera;
    public Sprite none;
    public Text timer;
    /// <summary>
    /// Only used to number the sprite names logged in Start.
    /// </summary>
    int i = 0;
    /// <summary>
    /// Written by random_everything and read straight afterwards by the initialiser that called it,
    /// so their values belong to the latest random layout.
    /// </summary>
    public int random_x;//pour generer les positions aleatoire des zones de jeu
    public int random_y;//
    public int random_width;//
    public int random_height;//

    /// <summary>
    /// Scratch vector overwritten by setV3 before every use; its old value never matters.
    /// </summary>
    public Vector3 V3;//pour set le sprite
    public Vector3 normal_cam;//
    public Vector3 reverse_cam;//
    public Vector2 V2;//
    /// <summary>
    /// isAvailable indexes this array up to 16, so the folder must yield at least 17 sprites or a
    /// pick of that bonus throws.
    /// </summary>
    public Sprite[] BonusSprites;//array
    /// <summary>
    /// Current changer number; move_check reads it every frame to decide whether the zones drift.
    /// </summary>
    public int changerN;
    public int randomN;
    public int random_generated;

    void Start() {
        normal_cam = setV3(V3, 0, 0, 0);
        // A 180 degree turn around z, later applied to the camera by initialise_reverse_zone.
        reverse_cam = setV3(V3, 0, 0, 180);
        gamechangerspr = GetComponent<SpriteRenderer>();
        

        BonusSprites = Resources.LoadAll<Sprite>("sprites/bonus");//on recupere toutes les sprites de bonus
        foreach (Sprite x in BonusSprites){//just pour debug
        Debug.Log(x.name + " [" + i + "]");
        i++;
        
        }
        // The first round starts on the basic tap layout with a 3 second countdown; changerN keeps
        // its default value, 0, which move_check treats as static.
        initialise_basic_tap_sone();
        
    }

    void Update() {
        // Counts down in real seconds, independent of frame rate.
        GameChangerTime -= Time.deltaTime;// on recupere le timer du timer pour trouver le bon bonus a affciher
        // The cast truncates, so 2.7 seconds shows as "2" and the display reads "0" for the last
        // second.
        timer.text = ((int)GameChangerTime).ToString();//affichage du timer

        // Each initialiser reached through the selection resets GameChangerTime, so this fires
        // once per round rather than on every following frame.
        if (GameChangerTime <= 0) {//nouveau bonus a chaque fin de timer
            random_game_changer_selection();
        }

        move_check();


    }

    //● Developers debug functions demo ●

    public void random_game_changer_selection_os(){//  os == onclick sprite
        random_game_changer_selection();
    } 
    /// <summary>
    /// Shifts both hold zones by half the given step, using integer division, so a step of 2 or -2
    /// moves them 1 unit per frame. P2's x moves opposite to P1's, which keeps the pair mirrored,
    /// and y moves the same way for both.
    /// </summary>
    public void moving_hold_zone(int x_movement,int y_movement){
        int custom_value = 2;
        // Current positions are truncated to int before the step is added, and the z of -100 is
        // dropped because anchoredPosition is a Vector2.
        V3 = setV3(V3, (int)BoutonP1hold.GetComponent<RectTransform>().anchoredPosition.x + x_movement/ custom_value, 
                                (int) BoutonP1hold.GetComponent<RectTransform>().anchoredPosition.y + y_movement/ custom_value, -100);
        BoutonP1hold.GetComponent<RectTransform>().anchoredPosition = V3;
 
        V3 = setV3(V3, (int) BoutonP2hold.GetComponent<RectTransform>().anchoredPosition.x - x_movement / custom_value,
                       (int)BoutonP2hold.GetComponent<RectTransform>().anchoredPosition.y + y_movement / custom_value, -100);
        BoutonP2hold.GetComponent<RectTransform>().anchoredPosition = V3;
       
        BoutonP1hold.SetActive(false);
        BoutonP2hold.SetActive(false);
        BoutonP1hold.SetActive(true);
        BoutonP2hold.SetActive(true);
    }
     /// <summary>
     /// Same mirrored per-frame shift as moving_hold_zone, applied to the tap zones and without
     /// toggling them off and on.
     /// </summary>
     public void moving_tap_zone(int x_movement,int y_movement){
        int custom_value = 2;

        V3 = setV3(V3, (int)BoutonP1tap.GetComponent<RectTransform>().anchoredPosition.x + x_movement/ custom_value, 
                                (int) BoutonP1tap.GetComponent<RectTransform>().anchoredPosition.y + y_movement/ custom_value, -100);
        BoutonP1tap.GetComponent<RectTransform>().anchoredPosition = V3;
 
        V3 = setV3(V3, (int) BoutonP2tap.GetComponent<RectTransform>().anchoredPosition.x - x_movement / custom_value,
                       (int)BoutonP2tap.GetComponent<RectTransform>().anchoredPosition.y + y_movement / custom_value, -100);
       
       BoutonP2tap.GetComponent<RectTransform>().anchoredPosition = V3;
      
    }
    //●　Generall Gamechanger remote controller ● 
    public int random_game_changer_selection() {

        //●　Start generate a random number ● 
        random_generated = 18;//juste pour spawn dans le while
        // 18 falls outside isAvailable's cases and returns 0, so the loop body runs at least once.
        // Random.Range(0,18) yields 0 to 17, and index 0 is always accepted, so the loop ends even
        // when every bonus flag is off.
        while (isAvailable(random_generated) != 1){//tant que le random genere pas un bonus dispo
        random_generated = Random.Range(0,18);//equal to the bonuses quantity
        }
        //● Get the Gamechanger corresponding to the num generated ● 
        ChangerSelection(random_generated);
        
        // The result is always 0; callers get the outcome through changerN and the zone state.
        return 0;
     }
    //● This function work when the correct value is set in changerN
    public void move_check(){//check sil doit se deplacer ou pas
        // Changers 0 to 9 keep their zones still. For 10 to 17, one shift is applied per frame:
        // for example, 10 calls moving_hold_zone(0, 2), which raises both hold zones by 1 unit
        // each frame until the next pick.
        switch(changerN){
            case 0: break;
            case 1: break;
            case 2: break;
            case 3: break;
            case 4: break;
            case 5: break;
            case 6: break;
            case 7: break;
            case 8: break;
            case 9: break;
            case 10: moving_hold_zone(0, 2);break;
            case 11: moving_hold_zone(0,-2);break;
            case 12: moving_hold_zone(2,0);break;
            case 13: moving_hold_zone(-2,0);break;
            case 14: moving_tap_zone(2, 0);break;
            case 15: moving_tap_zone(-2, 0);break;
            case 16: moving_tap_zone(0, 2);break;
            case 17: moving_tap_zone(0, -2);break;
            

        
            
            
        }
    }

    //● Utility functions ●

    public Vector3 setV3(Vector3 v3 ,int x,int y,int z){//super pratique

        // Vector3 is a struct, so the argument is a copy; callers only see the change through the
        // returned value.
        v3.x = x;
        v3.y = y;
        v3.z = z;
        return v3;
    }
    public Vector2 setV2(Vector2 v2, int x, int y) {
        v2.x = x;
        v2.y = y;
        return v2;
    }
    /// <summary>
    /// Writes the flag on the move component of winbar, which must have one.
    /// </summary>
    public void SetNeedToHold(bool trueORfalse) {
        if (trueORfalse) {
            winbar.GetComponent<move>().needToHold = true;
        }
        else {
            winbar.GetComponent<move>().needToHold = false;
        }
    }
    

    //● Zones activation ●

    public void disable_all_zones() {//disable all non-visible zones
        // Hold and press flags on move are cleared as well, so a press registered under the
        // previous changer is not kept into the next one.
        winbar.GetComponent<move>().needToHold = false;
        winbar.GetComponent<move>().isP1pressed = false;
        winbar.GetComponent<move>().isP2pressed = false;
        
        BoutonP1oneTime.SetActive(false);
        BoutonP2oneTime.SetActive(false);
        
        BoutonP1hold.SetActive(false);
        BoutonP2hold.SetActive(false);

        BoutonP1tap.SetActive(false);
        BoutonP2tap.SetActive(false);

        BoutonP1NoTap.SetActive(false);
        BoutonP2NoTap.SetActive(false);
        
}

    /// <summary>
    /// Only switches a pair on and never hides others, so callers rely on disable_all_zones having
    /// run first. Choice 2 is the only one that also sets needToHold, and any value outside 1 to 4
    /// shows nothing.
    /// </summary>
    public void setActive_zones(int choice) {
        switch (choice) {                   //● Takes in account hold and tap validity(setting needToHold)　●
            case 1:
                BoutonP1tap.SetActive(true);
                BoutonP2tap.SetActive(true);
                break;
            case 2:
                winbar.GetComponent<move>().needToHold = true;
                BoutonP1hold.SetActive(true);
                BoutonP2hold.SetActive(true);
                break;
            case 3:
                BoutonP1oneTime.SetActive(true);
                BoutonP2oneTime.SetActive(true);
                break;
            case 4:
                BoutonP1NoTap.SetActive(true);
                BoutonP2NoTap.SetActive(true);
                break;
        }
    }
    
    //● Zones visualisation
    public void initialise_basic_tap_sone() {
        // Start calls this without disable_all_zones, so only the tap pair is switched on here.
        setActive_zones(1);
        // Clears any 180 degree turn left by the reverse changer.
        Camera.GetComponent<Transform>().rotation = Quaternion.identity;

        // P1 sits at x -300 and P2 at x +300, both at y -30, with a 120 by 350 zone.
        V3 = setV3(V3, -300, -30, -100);
        V2= setV2(V2, 120, 350);
        BoutonP1tap.GetComponent<RectTransform>().anchoredPosition = V3;
        BoutonP1tap.GetComponent<RectTransform>().sizeDelta = V2;

        V3 = setV3(V3, 300, -30, -100);//positions reverses par rapport a P1
        BoutonP2tap.GetComponent<RectTransform>().anchoredPosition = V3;
        BoutonP2tap.GetComponent<RectTransform>().sizeDelta = V2;
        GameChangerTime = 3;
    }
    
    /// <summary>
    /// Same layout as the basic tap zones, but with the hold pair and needToHold set, and a 2
    /// second round.
    /// </summary>
    public void initialise_basic_hold_zone() {
        setActive_zones(2);
        Camera.GetComponent<Transform>().rotation = Quaternion.identity;

        V3 = setV3(V3, -300, -30, -100);
        V2= setV2(V2, 120, 350);
        BoutonP1hold.GetComponent<RectTransform>().anchoredPosition = V3;
        BoutonP1hold.GetComponent<RectTransform>().sizeDelta = V2;

        V3 = setV3(V3, 300, -30, -100);
        BoutonP2hold.GetComponent<RectTransform>().anchoredPosition = V3;
        BoutonP2hold.GetComponent<RectTransform>().sizeDelta = V2;
        GameChangerTime = 2;
    }
    
    public void initialise_tap_1_time_on_zone() {
        setActive_zones(3);
        // x comes from Random.Range(250, 50), y from -150 to 149, and width and height from 25 to
        // 49 each.
        random_everything(250, 150, 25, 50, 25, 50);
        Camera.GetComponent<Transform>().rotation = Quaternion.identity;//pas de camera

        // P1 gets the negative x and P2 the positive one, so the two zones are mirror images at
        // the same height and size.
        V3 = setV3(V3, -random_x, random_y, -100);//random zone sur le cote grace au random_everything
        V2 = setV2(V2, random_width, random_height);
        BoutonP1oneTime.GetComponent<RectTransform>().anchoredPosition = V3;
        BoutonP1oneTime.GetComponent<RectTransform>().sizeDelta = V2;

        V3 = setV3(V3, random_x , random_y, -100);//x inverse pour le joueur 2
        BoutonP2oneTime.GetComponent<RectTransform>().anchoredPosition = V3;
        BoutonP2oneTime.GetComponent<RectTransform>().sizeDelta = V2;
        GameChangerTime = 3;

    }
    
    /// <summary>
    /// Shows only the NoTap pair and leaves the camera rotation and zone layouts as they were.
    /// </summary>
    public void initialise_no_tap_zone() {//empeche de taper
        setActive_zones(4);
        GameChangerTime = 3;

    }
    
    public void initialise_reverse_zone() {//les joueurs switch de zones dans l'ecran
        setActive_zones(1);
        Camera.GetComponent<Transform>().rotation = Quaternion.identity;//reset camera pour pas qu'elle tourne trop loin
        // Rotate adds to the current rotation, so the reset on the line above keeps the result at
        // exactly 180 degrees on every use.
        Camera.GetComponent<Transform>().Rotate(reverse_cam);

        // P1 goes to +250 and P2 to -250, the reverse of the basic layout's signs; sizes keep
        // whatever sizeDelta the tap zones last had.
        V3 = setV3(V3, 250, -30, -100);//juste la position des boutons change par rapport a la position normale
        BoutonP1tap.GetComponent<RectTransform>().anchoredPosition = V3;

        V3 = setV3(V3, -250, -30, -100);
        BoutonP2tap.GetComponent<RectTransform>().anchoredPosition = V3;
        // The reverse round lasts 5 seconds, longer than any other changer.
        GameChangerTime = 5;
    }

    public void initialise_random_hold_zone(int MinMaxX,int MinMaxY,int minWidth,int maxWidth,int minHeight,int maxHeight) {
        setActive_zones(2);
        Camera.GetComponent<Transform>().rotation = Quaternion.identity;//pas de camera dans les random
        // Fills random_x, random_y, random_width and random_height, which the lines below read at
        // once.
        random_everything(MinMaxX, MinMaxY, minWidth, maxWidth, minHeight, maxHeight);//random for all random zone

        V3 = setV3(V3, -random_x, random_y, -100);//bouton random position
        V2 = setV2(V2, random_width, random_height);//bouton random width & height

        BoutonP1hold.GetComponent<RectTransform>().anchoredPosition = V3;
        BoutonP1hold.GetComponent<RectTransform>().sizeDelta = V2;
        
        V3 = setV3(V3, random_x, random_y, -100);//juste le x qui est inverse pour le joueur 2
        BoutonP2hold.GetComponent<RectTransform>().anchoredPosition = V3;
        BoutonP2hold.GetComponent<RectTransform>().sizeDelta = V2;
        GameChangerTime = 2;
    }
    
    /// <summary>
    /// Shared by changers 2, 5 to 7 and 14 to 17; only the size ranges differ between them.
    /// </summary>
    public void initialise_random_tap_zone(int MinMaxX, int MinMaxY, int minWidth, int maxWidth, int minHeight, int maxHeight) {
        setActive_zones(1);
        Camera.GetComponent<Transform>().rotation = Quaternion.identity;
        random_everything(MinMaxX,MinMaxY,minWidth,maxWidth,minHeight,maxHeight);

        V3 = setV3(V3, -random_x, random_y, -100);
        V2= setV2(V2, random_width, random_height);
        BoutonP1tap.GetComponent<RectTransform>().anchoredPosition = V3;
        BoutonP1tap.GetComponent<RectTransform>().sizeDelta = V2;

        V3 = setV3(V3, random_x, random_y, -100);
        BoutonP2tap.GetComponent<RectTransform>().anchoredPosition = V3;
        BoutonP2tap.GetComponent<RectTransform>().sizeDelta = V2;
        GameChangerTime = 3;
    }
   


    //●　Gamechanger selection / generation based on condition ● 
    public void ChangerSelection(int changer_number) {

        // Hides every zone and clears the move flags, so only the pair shown by the chosen
        // initialiser stays visible.
        disable_all_zones();//set all buttons invisible
        // This replaces the changerN value that isAvailable set during the draw, so move_check
        // follows the number passed in here.
        changerN = changer_number;//set name for next random generation
        // The icon sprite was already picked by isAvailable; this only shows or hides the
        // renderer, which stays hidden for the plain zone.
        if (changer_number == 0) {//set the gamechanger sprite display
            gamechangerspr.enabled = false;
        }
        else {
            gamechangerspr.enabled = true;
        }
       
        switch (changer_number) {//matching name with number = gamechangername_number
            case 0://simplezone_0
                initialise_basic_tap_sone();
                break;
            case 1:
                initialise_reverse_zone();//reversezone_1
                break;
            case 2://randomzone_2
                initialise_random_tap_zone(300,150,50,150,50,150);
                break;
            case 3://randomHold_3
                initialise_random_hold_zone(300, 150, 50, 150, 50, 150);
                break;
            case 4://basic_hold
                initialise_basic_hold_zone();
                break;
            case 5://randomzone_0fois
                // Cases 5 to 7 pass equal minimum and maximum values, so the zones are always 40
                // wide and 50, 100 or 200 tall. Only the position is random.
                initialise_random_tap_zone(300, 150, 40, 40, 50, 50);
                break;
            case 6://randomzone_0fois
                initialise_random_tap_zone(300, 150, 40, 40, 100, 100);
                break;
            case 7://randomzone_0fois
                initialise_random_tap_zone(300, 150, 40, 40, 200, 200);
                break;
            case 8:
                initialise_no_tap_zone();//notapzone_8
                break;
            case 9:
                initialise_tap_1_time_on_zone();//1timetaponzone_9
                break;

            case 10:
                // Cases 10 to 17 build the same random layout as 2 or 3; what sets them apart is
                // the per-frame shift move_check applies for their changerN.
                initialise_random_hold_zone(300, 150, 50, 150, 50, 150);//random_hold_ascending
                break;
            case 11:
                initialise_random_hold_zone(300, 150, 50, 150, 50, 150);//random_hold_descending 
                break;
            case 12:
                initialise_random_hold_zone(300, 150, 50, 150, 50, 150);//random_hold_goingmiddle
                break;
            case 13:
                initialise_random_hold_zone(300, 150, 50, 150, 50, 150);//random_hold_goingOut
                break;
            case 14:
                initialise_random_tap_zone(300, 150, 50, 150, 50, 150);//random_tap_goingmiddle
                break;
            case 15:
                initialise_random_tap_zone(300, 150, 50, 150, 50, 150);//random_tap_goingout
                break;
            case 16:
                initialise_random_tap_zone(300, 150, 50, 150, 50, 150);//random_tap_ascending
                break;
            case 17:
                initialise_random_tap_zone(300, 150, 50, 150, 50, 150);//random_tap_descending
                break;
            
        }

    }
    
    //● Random Everything ●

    public void random_everything(int MinMaxX,int MinMaxY ,int minWidth, int maxWidth, int minHeight, int maxHeight) {
        // The integer Random.Range excludes its maximum, so each of these values stays below its
        // second argument.
        random_x = Random.Range(MinMaxX, 50);//minMax true random pour faire le random
        // y is symmetric around 0: with 150, it falls between -150 and 149.
        random_y = Random.Range(-MinMaxY, MinMaxY);
        // With equal bounds, as in changers 5 to 7, this returns that bound.
        random_width = Random.Range(minWidth, maxWidth);
        random_height = Random.Range(minHeight, maxHeight);
    }

    /// <summary>
    /// Returns 1 when the bonus for that index is allowed, and then also sets the icon sprite and
    /// changerN as side effects. A refused index returns 0 and changes nothing, so the selection
    /// loop can retry freely.
    /// </summary>
    public int isAvailable(int random_generated) {//on va gener 0 a 17 pour savoir si le bonus est dispo
        
        switch (random_generated) {
            case 0:
                // Index 0 needs no flag and always succeeds, with the none sprite as its icon.
                gamechangerspr.sprite = none;
                changerN = 0;
                return 1;
            case 1:
                if (GlobalVariables.BonusReverseScreen == true) {
                    gamechangerspr.sprite = BonusSprites[4];
                    changerN = 1;
                    return 1;
                    
                }
                else { return 0;}
            case 2:
                if (GlobalVariables.BonusZoneToTap == true) {
                    gamechangerspr.sprite = BonusSprites[8];
                    changerN = 3;
                    return 1;
                }
                else { return 0; }
            case 3:
                if (GlobalVariables.BonusZoneToHold == true) {
                    gamechangerspr.sprite = BonusSprites[16];
                    changerN = 3;
                    return 1;
                }
                else { return 0; }
            case 4:
                if (GlobalVariables.BonusHold == true) {
                    gamechangerspr.sprite = BonusSprites[1];
                    changerN = 4;
                    return 1;
                }
                else { return 0; }
            case 5:
                if (GlobalVariables.BonusTapWith1Finger == true) {
                    gamechangerspr.sprite = BonusSprites[5];
                    changerN = 5;
                    return 1;
                }
                else { return 0; }
            case 6:
                if (GlobalVariables.BonusTapWith2Fingers == true) {
                    gamechangerspr.sprite = BonusSprites[6];
                    changerN = 6;
                    return 1;
                }
                else { return 0; }
            case 7:
                if (GlobalVariables.BonusTapWith3Fingers == true) {
                    gamechangerspr.sprite = BonusSprites[7];
                    changerN = 7;
                    return 1;
                }
                else { return 0; }
            case 8:
                if (GlobalVariables.BonusStopTaping == true) {
                    gamechangerspr.sprite = BonusSprites[0];
                    changerN = 8;
                    return 1;
                }
                else { return 0; }
            case 9:
                if (GlobalVariables.BonusTapOnly1TimeOnZone == true) {
                    gamechangerspr.sprite = BonusSprites[9];
                    changerN = 9;
                    return 1;
                }
                else { return 0; }
            case 10:
                if (GlobalVariables.BonusHoldAscendingZone == true) {
                    gamechangerspr.sprite = BonusSprites[15];
                    changerN = 10;
                    return 1;
                }
                else { return 0; }
            case 11:
                if (GlobalVariables.BonusHoldDescendingZone == true) {
                    gamechangerspr.sprite = BonusSprites[14];
                    changerN = 11;
                    return 1;
                }
                else { return 0; }
            case 12:
                if (GlobalVariables.BonusHoldGoingMiddleZone == true) {
                    gamechangerspr.sprite = BonusSprites[2];
                    changerN = 12;
                    return 1;
                }
                else { return 0; }
            case 13:
                if (GlobalVariables.BonusHoldGoingOutZone == true) {
                    gamechangerspr.sprite = BonusSprites[3];
                    changerN = 13;
                    return 1;
                }
                else { return 0; }
            case 14:
                if (GlobalVariables.BonusTapdGoingMiddleZone == true) {
                    gamechangerspr.sprite = BonusSprites[11];
                    changerN = 14;
                    return 1;
                }
                else { return 0; }
            case 15:
                if (GlobalVariables.BonusTapdGoingOutZone == true) {
                    gamechangerspr.sprite = BonusSprites[12];
                    changerN = 15;
                    return 1;
                }
                else { return 0; }
            case 16:
                if (GlobalVariables.BonusTapdAscendingZone == true) {
                    gamechangerspr.sprite = BonusSprites[13];
                    changerN = 16;
                    return 1;
                }
                else { return 0; }
            case 17:
                if (GlobalVariables.BonusTapdDescendingZone == true) {
                    gamechangerspr.sprite = BonusSprites[10];
                    changerN = 17;
                    return 1;
                }
                else { return 0; }
            
            // Reached by the sentinel 18 that starts the selection loop, and by any other index
            // outside 0 to 17.
            default:
                return 0;
                
        }
    }
    

    
}
