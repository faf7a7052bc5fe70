/*
 * Space toggles the inventory panel and sets GameManager's isClueShow to match, so clue clicks are
 * blocked while the inventory is open. isShow tracks the panel's state locally, and GameManager
 * must exist when the toggle runs.
 */
using UnityEngine;

public class InventoryToggle : MonoBehaviour
{
    public GameObject inven;

    bool isShow = false;

    // Update is called once per frame
    void Update()
    {
        
        if (Input.GetKeyDown(KeyCode.Space))
        {
            InvenToggle();
        }
    }

    public void InvenToggle()
    {
        if (isShow)
        {
            GameManager.GetInstance().isClueShow=false;
            inven.SetActive(false);
            isShow=false;
        }
        else
        {
            GameManager.GetInstance().isClueShow=true;

            inven.SetActive(true);
            isShow=true;
        }
    }
}
