/*
 * Declares a MonoBehaviour that has no members and does nothing itself.
 */
using UnityEngine;

public class UIFacebookInviteFriends : MonoBehaviour
{
}
