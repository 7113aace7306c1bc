/*
 * Holds each player's token count and writes both to the UI text every frame; VirusSpawnScript
 * reads and spends tokens through GetPoints and IncrementPoints.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    //Credits variables
    public int pOnePoints;
    public int pTwoPoints;
    public Text pOnePointsText;
    public Text pTwoPointsText;


    void Start(){
        
    }
    
    void Update(){
        //Output player credits to UI
        pOnePointsText.text = "P1 TOKENS: " + pOnePoints;
        pTwoPointsText.text = "P2 TOKENS: " + pTwoPoints;
    }

    public void IncrementPoints(int _whichPlayer, int _points){
        // Any player number other than 1, such as 2 or 0, selects player two.
        if (_whichPlayer == 1){
            pOnePoints += _points;
        }
        else{
            pTwoPoints += _points;
        }
    }

    public int GetPoints(int _whichPlayer){
        if (_whichPlayer == 1){
            return pOnePoints;
        }
        else{
            return pTwoPoints;
        }
    }
}
