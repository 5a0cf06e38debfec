/*
 * Keeps shop labels in step with three upgrade levels stored on a GameHandler. Each LateUpdate
 * reads atkSpdLVL for the weapon texts, HPRgnLVL for the armor texts and moveSpdLVL for the
 * thruster texts. It writes the current level and the cost of the next upgrade. The cost is the
 * level times 10K for levels 1 to 9, and level 10 shows "MAX LVL". A level outside 1 to 10 matches
 * no branch, so that pair of labels keeps its previous text.
 */
using UnityEngine;
using UnityEngine.UI;

public class overAllStats : MonoBehaviour
{
    /// <summary>
    /// Must carry a GameHandler. GetComponent is called again for each comparison below.
    /// </summary>
    public GameObject gm;
public Text armorLVLTXT;
public Text weaponLVLTXT;
public Text thrusterLVLTXT;

public Text armorLVLCost;
public Text weaponLVLCost;
public Text thrusterLVLCost;

/// <summary>
/// LateUpdate runs after all Update calls in the frame, so an upgrade bought this frame shows at
/// once.
/// </summary>
void LateUpdate() {
    // Example: atkSpdLVL 3 fails the tests for 1 and 2 and then writes "LVL3" and "UPG 30K".
    if(gm.GetComponent<GameHandler>().atkSpdLVL == 1)
    {
        weaponLVLTXT.text = "LVL1"; 
        weaponLVLCost.text = "UPG 10K";    
    }
    else if(gm.GetComponent<GameHandler>().atkSpdLVL == 2)
    {
        weaponLVLTXT.text = "LVL2"; 
        weaponLVLCost.text = "UPG 20K";  
    }
    else if(gm.GetComponent<GameHandler>().atkSpdLVL == 3)
    {
        weaponLVLTXT.text = "LVL3";
        weaponLVLCost.text = "UPG 30K";      
    }
    else if(gm.GetComponent<GameHandler>().atkSpdLVL == 4)
    {
        weaponLVLTXT.text = "LVL4";
        weaponLVLCost.text = "UPG 40K";        
    }
    else if(gm.GetComponent<GameHandler>().atkSpdLVL == 5)
    {
        weaponLVLTXT.text = "LVL5";
        weaponLVLCost.text = "UPG 50K";        
    }
    else if(gm.GetComponent<GameHandler>().atkSpdLVL == 6)
    {
        weaponLVLTXT.text = "LVL6"; 
        weaponLVLCost.text = "UPG 60K";   
    }
    else if(gm.GetComponent<GameHandler>().atkSpdLVL == 7)
    {
        weaponLVLTXT.text = "LVL7";
        weaponLVLCost.text = "UPG 70K";        
    }
    else if(gm.GetComponent<GameHandler>().atkSpdLVL == 8)
    {
        weaponLVLTXT.text = "LVL8";
        weaponLVLCost.text = "UPG 80K";        
    }
    else if(gm.GetComponent<GameHandler>().atkSpdLVL == 9)
    {
        weaponLVLTXT.text = "LVL9";
        weaponLVLCost.text = "UPG 90K";       
    }
    else if(gm.GetComponent<GameHandler>().atkSpdLVL == 10)
    {
        // The top weapon level. There is no further cost to show.
        weaponLVLTXT.text = "LVL10";
        weaponLVLCost.text = "MAX LVL";        
    }


    // The armor labels are driven by HPRgnLVL, not by an armor field.
    if(gm.GetComponent<GameHandler>().HPRgnLVL == 1)
    {
        armorLVLTXT.text = "LVL1";
        armorLVLCost.text = "UPG 10K";     
    }
    else if(gm.GetComponent<GameHandler>().HPRgnLVL == 2)
    {
        armorLVLTXT.text = "LVL2";
        armorLVLCost.text = "UPG 20K"; 
    }
    else if(gm.GetComponent<GameHandler>().HPRgnLVL == 3)
    {
        armorLVLTXT.text = "LVL3";
        armorLVLCost.text = "UPG 30K";
    }
    else if(gm.GetComponent<GameHandler>().HPRgnLVL == 4)
    {
        armorLVLTXT.text = "LVL4";
        armorLVLCost.text = "UPG 40K";
    }
    else if(gm.GetComponent<GameHandler>().HPRgnLVL == 5)
    {
       armorLVLTXT.text = "LVL5"; 
        armorLVLCost.text = "UPG 50K"; 
    }
    else if(gm.GetComponent<GameHandler>().HPRgnLVL == 6)
    {
        armorLVLTXT.text = "LVL6";
        armorLVLCost.text = "UPG 60K"; 
    }
    else if(gm.GetComponent<GameHandler>().HPRgnLVL == 7)
    {
        armorLVLTXT.text = "LVL7"; 
        armorLVLCost.text = "UPG 70K"; 
    }
    else if(gm.GetComponent<GameHandler>().HPRgnLVL == 8)
    {
        armorLVLTXT.text = "LVL8";
        armorLVLCost.text = "UPG 80K"; 
    }
    else if(gm.GetComponent<GameHandler>().HPRgnLVL == 9)
    {
        armorLVLTXT.text = "LVL9";
        armorLVLCost.text = "UPG 90K"; 
    }
    else if(gm.GetComponent<GameHandler>().HPRgnLVL == 10)
    {
        // The top armor level, shown the same way as the weapon's.
        armorLVLTXT.text = "LVL10"; 
        armorLVLCost.text = "MAX LVL"; 
    }

    // The thruster labels use a space ("LVL 1") and a lowercase "k", unlike the weapon and armor
    // labels.
    if(gm.GetComponent<GameHandler>().moveSpdLVL == 1)
    {
        thrusterLVLTXT.text = "LVL 1";    
        thrusterLVLCost.text = "UPG 10k";   
    }
     else if(gm.GetComponent<GameHandler>().moveSpdLVL == 2)
     {
        thrusterLVLTXT.text = "LVL 2"; 
        thrusterLVLCost.text = "UPG 20k";   
     }
     else if(gm.GetComponent<GameHandler>().moveSpdLVL == 3)
     {
        thrusterLVLTXT.text = "LVL 3";   
        thrusterLVLCost.text = "UPG 30k"; 
     }
     else if(gm.GetComponent<GameHandler>().moveSpdLVL == 4)
     {
        thrusterLVLTXT.text = "LVL 4";  
        thrusterLVLCost.text = "UPG 40k";  
     }
    else if(gm.GetComponent<GameHandler>().moveSpdLVL == 5)
    {
        thrusterLVLTXT.text = "LVL 5";  
        thrusterLVLCost.text = "UPG 50k";  
    }
    else if(gm.GetComponent<GameHandler>().moveSpdLVL == 6)
    {
        thrusterLVLTXT.text = "LVL 6";
        thrusterLVLCost.text = "UPG 60k";  
    }
    else if(gm.GetComponent<GameHandler>().moveSpdLVL == 7)
    {
        thrusterLVLTXT.text = "LVL 7"; 
        thrusterLVLCost.text = "UPG 70k"; 
    }
    else if(gm.GetComponent<GameHandler>().moveSpdLVL == 8)
    {
        thrusterLVLTXT.text = "LVL 8";  
        thrusterLVLCost.text = "UPG 80k"; 
    }
    else if(gm.GetComponent<GameHandler>().moveSpdLVL == 9)
    {
        thrusterLVLTXT.text = "LVL 9";  
        thrusterLVLCost.text = "UPG 90k"; 
    }
    else if(gm.GetComponent<GameHandler>().moveSpdLVL == 10)
    {
        // The top thruster level. A moveSpdLVL above 10 leaves the last text in place.
        thrusterLVLTXT.text = "LVL 10";
        thrusterLVLCost.text = "MAX LVL";    
    }
}
}
