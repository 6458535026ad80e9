using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Lobby: one button per category; a clicked category lights alone and shows its games.
/// </summary>
public class LobbyScript : MonoBehaviour
{
    public CategoryInfo[] categories;
    /// <summary>
    /// Both prefabs carry a CategoryBtnScript, an Image and a Text child.
    /// </summary>
    public GameObject categoryBtnPrefab;
    public GameObject gameBtnPrefab;
    public Transform categoryParent;
    public Transform gameMenuParent;

    private List<GameObject> categoryButtons = new List<GameObject>();
    private List<GameObject> gameButtons = new List<GameObject>();

    // Use this for initialization
    void Start()
    {
        foreach (CategoryInfo category in categories)
        {
            GameObject btn = CreateButton(categoryBtnPrefab, categoryParent, category.name);
            btn.GetComponent<Image>().enabled = false;
            btn.GetComponent<CategoryBtnScript>().SetLobby(this, category);
            categoryButtons.Add(btn);
        }
    }

    public void ResetCategorySelection()
    {
        foreach (GameObject btn in categoryButtons)
        {
            btn.GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// Replaces the game menu with one button per game of the category.
    /// </summary>
    public void CreateGameMenu(CategoryInfo category)
    {
        foreach (GameObject btn in gameButtons)
        {
            Destroy(btn);
        }
        gameButtons.Clear();

        foreach (string game in category.games)
        {
            gameButtons.Add(CreateButton(gameBtnPrefab, gameMenuParent, game));
        }
    }

    GameObject CreateButton(GameObject prefab, Transform parent, string label)
    {
        GameObject btn = Instantiate(prefab);
        btn.transform.SetParent(parent, false);
        btn.name = label;
        btn.GetComponentInChildren<Text>().text = label;
        return btn;
    }
}
