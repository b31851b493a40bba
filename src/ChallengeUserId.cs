/*
 * Stores a user id, a challenge id and a nickname on a game object.
 */
using UnityEngine;

public class ChallengeUserId : MonoBehaviour
{
    public int UserID;
    public long ChallengeID;
    public string NickName;
}
