/*
 * Button for one lobby category. SetLobby must be called first. A click clears the lobby's
 * category selection, turns this button's Image on as its highlight and asks the lobby to build
 * that category's game menu.
 */
using UnityEngine;

public class CategoryBtnScript : MonoBehaviour {

    LobbyScript lobby;
    CategoryInfo category;

    public void SetLobby(LobbyScript script, CategoryInfo cat)
    {
        lobby = script;
        category = cat;
    }

    public void CategoryBtnClicked()
    {
        lobby.ResetCategorySelection();

        if (!GetComponent<UnityEngine.UI.Image>().enabled)
        {
            GetComponent<UnityEngine.UI.Image>().enabled = true;
        }

        lobby.CreateGameMenu(category);
    }

    public void GameBtnClicked()
    {
        Debug.Log("Write your logic here");
    }
}
