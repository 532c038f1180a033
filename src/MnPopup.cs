using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// PopUp é usado pra confirmações como "Quer sair do jogo?"
/// </summary>
public class MnPopup : Singleton<MnPopup> {

    public GameObject popUpMenu;
    public TweenScale tweenScale;
    public UIEventTrigger okButton;
    public UIEventTrigger acceptButton;
    public UIEventTrigger declineButton;
    public UISprite okSprite;
    public UILabel okLabel;
    public UISprite acceptSprite;
    public UILabel acceptLabel;
    public UI2DSprite bgSprite;
    public UILabel headerLabel;
    public UILabel infoLabel;
    public UI2DSprite sprite;
    public Sprite defaultSprite;
    public Color bgColor;
    public Color headerColor;
    public Color acceptColor;

    /// <summary>
    /// Desativo tudo pra que nenhum estado do PopUp interfira na exibição da sua ação.
    /// </summary>
    public void DisableAll() {
        popUpMenu.SetActive(false);
        okButton.gameObject.SetActive(false);
        acceptButton.gameObject.SetActive(false);
        declineButton.gameObject.SetActive(false);
        // With no argument the default sprite is restored.
        SetSprite();
        // Defino as cores default do popUp.
        bgSprite.color = bgColor;
        headerLabel.text = Localization.Get("Warning");
        headerLabel.color = headerColor;
        okSprite.color = acceptColor;
        okLabel.text = Localization.Get("Ok");
        acceptSprite.color = acceptColor;
        acceptLabel.text = Localization.Get("Ok");
    }

    /// <summary>
    /// Mostrar o popUp de confirmação com UM botão apenas, sem custom color.
    /// </summary>
    public void Show(List<EventDelegate> okDelegs = null) {
        DisableAll();
        // Replaces earlier handlers instead of adding to them; null leaves the button with none.
        okButton.onClick = okDelegs;
        okButton.gameObject.SetActive(true);
        // Rewinding before activation makes the scale animation start from its first frame every
        // time.
        tweenScale.ResetToBeginning();
        popUpMenu.SetActive(true);
        tweenScale.PlayForward();
    }

    /// <summary>
    /// Two-button form: accept and decline each take their own handler list.
    /// </summary>
    public void Show(List<EventDelegate> acceptDelegs, List<EventDelegate> declineDelegs) {
        DisableAll();
        acceptButton.onClick = acceptDelegs;
        acceptButton.gameObject.SetActive(true);
        declineButton.onClick = declineDelegs;
        declineButton.gameObject.SetActive(true);
        tweenScale.ResetToBeginning();
        popUpMenu.SetActive(true);
        tweenScale.PlayForward();
    }

    public void SetSprite(Sprite keySprite = null) {
        // Unity object truthiness, so a destroyed Sprite also falls back to the default.
        if (!keySprite)
            keySprite = defaultSprite;
        sprite.sprite2D = keySprite;
        // The widget takes the texture's full pixel size.
        sprite.SetDimensions(keySprite.texture.width, keySprite.texture.height);
    }

}
