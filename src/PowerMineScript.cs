using System.Collections.Generic;
using UnityEngine;

public class PowerMineScript : MonoBehaviour {
    //---------------- CONSTANTS -----------------//
    private const int TOTAL_MINES = 15;

    /// <summary>
    /// Rings grow outward: radius 10, 13, 16, 19, 22 for up to 5 rows.
    /// </summary>
    private const float MINE_DEFAULT_RADIUS = 10;
    private const float MINE_POS_STEP = 3;

    private const float BASE_MINE_DAMAGE = 12;
    private const float MINE_DAMAGE_STEP = 6;

    //------------ MEMBER VARIABLES -------------//
    public MineItemScript minePrefab;
    public GameObject player;

    private int minePowerLevel;
    private int rows;
    private float mineRadius = MINE_DEFAULT_RADIUS;
    /// <summary>
    /// A slot stays true until its mine is recycled, so a repeat deploy fills only the gaps.
    /// </summary>
    private bool[,] minesStatus;

    private float angleStep;
    private float mpX, mpZ;

    private List<MineItemScript> plantedMinesList;
    
    //------------- UTIL METHODS --------------//
    private void OnEnable() {
        //subscribe for mine destroy event
        MineItemScript.OnMineRecycled += onMineDestroyed;
    }

    private void OnDisable() {
        //unscrbe everything
        MineItemScript.OnMineRecycled -= onMineDestroyed;
    }
    
    //-------------- CUSTOM METHODS -----------------//
    void Start () {
        mineInit();

        // create object pool
        ObjectPool.CreatePool(minePrefab, rows * TOTAL_MINES);        
    }

    public void deployMines() {
        float angle = 0;
        Vector3 centerPos = player.transform.position;

        float minesAngle = 0;
        mineRadius = MINE_DEFAULT_RADIUS;
        float minesDamage = BASE_MINE_DAMAGE;
        
        //deploy mines
        for (int i = 0; i < rows; i++) {            //for every row
            for (int mine = 0; mine < TOTAL_MINES; mine++) {        //for every mine in a row
                if(!minesStatus[i, mine]) {         //check if the mine isn't repeated
                    minesStatus[i, mine] = true;        //make the status of the mine true
                
                    minesAngle = angle * Mathf.Deg2Rad;
                    mpX = centerPos.x + mineRadius * Mathf.Cos(minesAngle);
                    mpZ = centerPos.z + mineRadius * Mathf.Sin(minesAngle);
                
                    Vector3 pos = new Vector3(mpX, centerPos.y, mpZ);

                    // create mine via object pool
                    MineItemScript tempMine = ObjectPool.Spawn(minePrefab);
                    // Damage rises per row and adds the booster level: row 2 at level 4 gets 18 +
                    // 4 = 22.
                    tempMine.onSpawn(i, mine, minesDamage + minePowerLevel, pos);
                    plantedMinesList.Add(tempMine);
                }
                angle += angleStep;
            }
            minesDamage += MINE_DAMAGE_STEP;
            // The angle carries across rows, and the extra 12° staggers each ring against the
            // last.
            angle += (angleStep / 2); //half the angle step to create a spaiced grid
            mineRadius += MINE_POS_STEP;
        }
    }

    public void resetPower() {
        for(int i = 0; i < plantedMinesList.Count; i++) {
            if(plantedMinesList[i].gameObject != null && plantedMinesList[i].gameObject.activeSelf) {
                // mines can be deactivated from airstrike too so check if minwpool item is null then deactivate it
                Debug.Log("simple recycle");
                plantedMinesList[i].onSimpleRecycle();
            }
        }

        // Rebuilds the list and slot grid and rereads the level, so rows can change between
        // deploys.
        mineInit();
    }

    private void mineInit() {
        plantedMinesList = new List<MineItemScript>();
        minePowerLevel = PreferenceManager.getCashBoosterLevel();
        if(minePowerLevel >=  Constants.LV_AIRSTRIKE_3) {             //MAX level
            rows = 5;
        } else if(minePowerLevel >= Constants.LV_AIRSTRIKE_2) {      //mid level
            rows = 3;
        } else {
            rows =  1;
        }

        minesStatus = new bool[rows, TOTAL_MINES];
        // 24° * 15 mines = 360°, one full ring per row.
        angleStep = 24;
    }

    private void onMineDestroyed(int row, int col) {
        minesStatus[row, col] = false;
    }
}
