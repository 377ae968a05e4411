using I2.Loc;
using UnityEngine;

public class UIUserProfile : MonoBehaviour 
{
    public UILabel userNameLabel;
    public UILabel heroLevelLabel;
    public UILabel heroNameLabel;
    public UIProgressBar heroXPProgressBar;
    public UILabel heroXPProgressBarLabel;
    public UILabel heroSkillPointsButtonLabel;
    public UIButton heroSkillPointsButton;
    public UIButton heroLordBoostsButton;
    public UISprite userAvatarSprite;
    
    public UIPanel changeUserAvatarPanel;
    
    public UIProgressBar staminaProgressBar;
    public UILabel staminaLabel;

    public GameObject equipFx;

    private void OnEnable()
    {
        equipFx.SetActive(false);
        userNameLabel.text = Game.Instance.User.Name;
        userAvatarSprite.spriteName = "avatar_" + (int)Game.Instance.User.Avatar;

        UpdateHero();
        
        // Stamina is refreshed every second until it reaches its cap.
        InvokeRepeating("UpdateStamina", 0.001f, 1);

        GameManager.UpdateHeroSkillPoints += UpdateHero;
    }

    private void OnDisable()
    {
        equipFx.SetActive(false);
        CancelInvoke("UpdateStamina");
        HideChangeAvatarPanel();

        GameManager.UpdateHeroSkillPoints -= UpdateHero;
    }

    private void UpdateHero()
    {
        Hero hero = Game.Instance.HeroHandler.Hero;
        if (heroNameLabel != null)
        {
            heroNameLabel.text = ScriptLocalization.LordOfPlayerName + " " + Game.Instance.User.Name;
        }

        heroLevelLabel.text = hero.Level.ToString();
        heroSkillPointsButtonLabel.text = hero.AvailableSkillPoints.ToString();
        
        if (hero.Level < Game.Instance.HeroHandler.HeroMaxLevel)
        {
            heroXPProgressBar.gameObject.SetActive(true);
            // XP is shown as a fraction of the cap for the next level. Example: 300 XP with a cap
            // of 1200 gives 0.25.
            heroXPProgressBar.value = (float) hero.CurrentLevelXP / (float) Game.Instance.HeroHandler.GetLevelExperienceCap(hero.Level + 1);
            heroXPProgressBarLabel.text = Utils.FormatNumberKilo(hero.CurrentLevelXP) + " / " +  Utils.FormatNumberKilo(Game.Instance.HeroHandler.GetLevelExperienceCap(hero.Level + 1));
        }
        else
        {
            heroXPProgressBar.gameObject.SetActive(false);
        }
    }

    private void UpdateStamina()
    {
        if (Game.Instance.HeroHandler.Stamina != null)
        {
            //Update stamina here
            staminaLabel.text = ScriptLocalization.Stamina + ": " + Utils.FormatNumber(Game.Instance.HeroHandler.Stamina.Amount) + " / " + Utils.FormatNumberKilo(Game.Instance.HeroHandler.Stamina.Capacity);
            staminaProgressBar.value = (float) Game.Instance.HeroHandler.Stamina.Amount / (float) Game.Instance.HeroHandler.Stamina.Capacity;

            //Cancel updating process when stamina is capped
            if (Game.Instance.HeroHandler.Stamina.Amount >= Game.Instance.HeroHandler.Stamina.Capacity)
            {
                // Refreshing stops once stamina is full. It only starts again the next time the
                // profile is enabled.
                CancelInvoke("UpdateStamina");
            }
        }
    }

    public void ShowChangeAvatarPanel()
    {
        changeUserAvatarPanel.gameObject.SetActive(true);
    }

    public void HideChangeAvatarPanel()
    {
        changeUserAvatarPanel.gameObject.SetActive(false);
    }

    public void UpdateAvatars()
    {
        GameManager.Instance.uiComponents.userAvatar.spriteName = "avatar_" + (int)Game.Instance.User.Avatar;
        userAvatarSprite.spriteName = "avatar_" + (int)Game.Instance.User.Avatar;
    }
}
