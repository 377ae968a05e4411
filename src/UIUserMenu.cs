using System;
using System.Text.RegularExpressions;
using I2.Loc;
using UnityEngine;

public class UIUserMenu : MonoBehaviour
{
    public UISprite userAvatar;
    public UILabel userNameLabel;
    public UIButton blockUserButton;
    public UIButton unblockUserButton;
    public UIButton joinAllianceButton;
    public UIButton applyToAllianceButton;
    public UIButton inviteInAllianceButton;

    private string m_UserName;
    private string m_AllianceAcronym = string.Empty;
    private string m_AllianceStatus;
    private int m_AllianceId;
    private int m_UserId;
    private bool m_IsMembersStatsWindow;

    public void ShowUserMenu(int avatarId, string allianceAcronym, string userName, int userId, string allianceStatus = "", int allianceId = 0, bool isMembersStatsWindow = false)
    {
        m_UserName = userName;
        m_AllianceAcronym = allianceAcronym;
        m_UserId = userId;
        m_AllianceStatus = allianceStatus;
        // An alliance id of 0 leaves the previously stored id unchanged.
        if (allianceId != 0) m_AllianceId = allianceId;
        m_IsMembersStatsWindow = isMembersStatsWindow;

        userAvatar.spriteName = "avatar_" + avatarId;        
        userNameLabel.text = (string.IsNullOrEmpty(m_AllianceAcronym)? string.Empty : m_AllianceAcronym) + m_UserName;

        UIWindow.Show(GameManager.Instance.uiWindows.userMenuOverlay, false);
    }

    /*
     * Checks if the user is blocked or not and will change the view based on that
     */
    private void CheckBlockButtonState()
    {
        //set block/unblock user
        if (GameManager.Instance.CheckIfUserIsBlocked(m_UserId))
        {
            NGUITools.SetActive(blockUserButton.gameObject, false);
            NGUITools.SetActive(unblockUserButton.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(blockUserButton.gameObject, true);
            NGUITools.SetActive(unblockUserButton.gameObject, false);
        }

        //set join alliance button
        if (Game.Instance.User.IsInAlliance || string.IsNullOrEmpty(m_AllianceAcronym))
        {
            joinAllianceButton.isEnabled = false;
        }
        else
        {
            joinAllianceButton.isEnabled = true;
        }
    }
    
    private void OnEnable()
    {
        //check the block button state
        CheckBlockButtonState();
        //check the joins button state
        HandleJoinButton();

        // Subscribed only while enabled and removed in OnDisable, so a disabled menu never handles
        // unblock events.
        GameManager.UnblockUserEvent += OnUnblockUser;
    }

    /*
     * Handles the corresponding alliance button
     */
    private void HandleJoinButton()
    {
        //deactivate all the buttons
        NGUITools.SetActive(joinAllianceButton.gameObject, false);
        NGUITools.SetActive(applyToAllianceButton.gameObject, false);
        NGUITools.SetActive(inviteInAllianceButton.gameObject, false);

        // With no acronym passed in, it is pulled from the user name, as in "<ABC>Name".
        if (string.IsNullOrEmpty(m_AllianceAcronym))
        {
            m_AllianceAcronym = GetAcronym(m_UserName);
            userNameLabel.text = m_UserName;
        }
        else
            userNameLabel.text = m_AllianceAcronym + m_UserName;

        if (m_IsMembersStatsWindow)
        {
            NGUITools.SetActive(joinAllianceButton.gameObject, true);
            joinAllianceButton.isEnabled = false;
        }
        else
        {
            // A rank of 4 or higher counts as general or lord.
            bool isUserGeneralOrLord = Game.Instance.User.AllianceRank >= 4;
            bool isUserInAlliance = Game.Instance.User.IsInAlliance;
            bool isTheSameAcronym = m_AllianceAcronym.Replace("<", string.Empty).Replace(">", string.Empty).Equals(Game.Instance.User.AllianceAcronym);

            if (isUserInAlliance && !isTheSameAcronym)
            {
                //if I have the state of a general or lord to show the invite user option for general or lord
                NGUITools.SetActive(inviteInAllianceButton.gameObject, isUserGeneralOrLord);
                //if not show the join alliance option for general or lord
                NGUITools.SetActive(joinAllianceButton.gameObject, !isUserGeneralOrLord);

                // Here isTheSameAcronym is always false, so this depends only on whether the
                // acronym is empty.
                bool activation = !isTheSameAcronym && string.IsNullOrEmpty(m_AllianceAcronym);
                inviteInAllianceButton.isEnabled = activation;
                joinAllianceButton.isEnabled = !isUserInAlliance;

            }
            else if (!string.IsNullOrEmpty(m_AllianceAcronym) && !string.IsNullOrEmpty(m_AllianceStatus))
            {
                if (Game.Instance.User.AllianceId == 0)
                {
                    // An open alliance can be joined directly and a "join" alliance takes an
                    // application. A closed one shows a disabled join button, and any other status
                    // shows no button.
                    switch (m_AllianceStatus)
                    {
                        case "open":
                            NGUITools.SetActive(joinAllianceButton.gameObject, true);
                            break;
                        case "join":
                            NGUITools.SetActive(applyToAllianceButton.gameObject, true);
                            break;
                        case "closed":
                            NGUITools.SetActive(joinAllianceButton.gameObject, true);
                            joinAllianceButton.isEnabled = false;
                            break;
                    }
                }
                else
                {
                    NGUITools.SetActive(joinAllianceButton.gameObject, true);
                    joinAllianceButton.isEnabled = false;
                }
            }
            else
            {
                NGUITools.SetActive(joinAllianceButton.gameObject, true);
                joinAllianceButton.isEnabled = false;
            }
        }

    }

    private void OnDisable()
    {
        GameManager.UnblockUserEvent -= OnUnblockUser;
    }

    public void ComposeMessage()
    {
        DestinationUser destinationUser = new DestinationUser(m_UserId, m_UserName);
        GameManager.Instance.ComposeMessage(destinationUser, true);
    }

    public void JoinAlliance()
    {
        UIWindow.GoBack();
        // The angle brackets are removed so that only the bare acronym is sent.
        GameManager.Instance.JointAlliance(m_AllianceAcronym.Replace("<", string.Empty).Replace(">", string.Empty));
    }

    public void InviteInAlliance()
    {
        UIWindow.GoBack();
        GameManager.Instance.AllianceMemberActions("invite", m_UserId);
    }

    public void ApplyToAlliance()
    {
        UIWindow.GoBack();
        GameManager.Instance.PlayerAllianceActions("apply", m_AllianceId);
    }

    public void BlockUser()
    {
        GameManager.Instance.BlockUser(m_AllianceAcronym, m_UserName, m_UserId);
    }

    public void UnblockUser()
    {
        GameManager.Instance.UnblockUser(m_UserId);
    }

    private void OnUnblockUser(int userId)
    {
        CheckBlockButtonState();
        HandleJoinButton();
    }

    private string GetAcronym(string userName)
    {
        // Takes the text between the first "<" and the last ">" that follows it, with no ")"
        // allowed in between. It returns an empty string when nothing matches.
        return Regex.Match(userName, @"\<([^)]*)\>").Groups[1].Value;
    }
}
