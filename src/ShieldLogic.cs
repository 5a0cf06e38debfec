/*
 * Shows a shield sprite that matches the HP of the linked greenArmorEn. HP 2 to 5 select Shield[0]
 * to Shield[3], and HP 1 hides this object.
 */
using UnityEngine;

public class ShieldLogic : MonoBehaviour
{
    [SerializeField] private GameObject enemy;
    SpriteRenderer spr;
    public Sprite[] Shield;
   

    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
    }
     void Update(){
        // Once this object is inactive, Unity stops calling its Update, so a later HP rise is not
        // picked up here.
        if(enemy.GetComponent<greenArmorEn>().HP == 1)
        {
            gameObject.SetActive(false);

        } 

        // The sprite check avoids reassigning the same sprite each frame. HP values outside 1 to 5
        // change nothing, and Shield needs at least 4 entries.
        if(enemy.GetComponent<greenArmorEn>().HP == 2 && spr.sprite != Shield[0])
        {
            gameObject.SetActive(true);
            spr.sprite = Shield[0];
            
        }
        if(enemy.GetComponent<greenArmorEn>().HP == 3 && spr.sprite != Shield[1])
        {
            gameObject.SetActive(true);
            spr.sprite = Shield[1];
            
        }
        if(enemy.GetComponent<greenArmorEn>().HP == 4 && spr.sprite != Shield[2])
        {
            gameObject.SetActive(true);
            spr.sprite = Shield[2];
            
        }
        if(enemy.GetComponent<greenArmorEn>().HP == 5 && spr.sprite != Shield[3])
        {
            gameObject.SetActive(true);
            spr.sprite = Shield[3];
            
        }
    }
}
