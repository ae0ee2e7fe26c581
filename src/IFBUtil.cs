/*
 * Abstract MonoBehaviour base that declares empty virtual handlers for Facebook login, wall post,
 * friend invite, screenshot post and avatar results. A subclass overrides only the handlers it
 * needs, and the others do nothing.
 */
using UnityEngine;

public abstract class IFBUtil : MonoBehaviour
{

    public virtual void OnLoginSuccess()
    {

    }
    public virtual void OnLoginFailed(string errorMessage)
    {

    }
    public virtual void OnPostWallSuccess()
    {

    }
    public virtual void OnPostWallFailed(string errorMessage)
    {

    }

    public virtual void OnInviteFriendSuccess()
    {

    }

    public virtual void OnInviteFriendFailed(string errorMessage)
    {

    }

    public virtual void OnPostScreenShotSuccess()
    { 
    
    }

    public virtual void OnPostScreenShotFailed(string errorMessage)
    {

    }

    public virtual void OnGetUserAvatarComplete(Texture2D avatar)
    { 
    }

    public virtual void OnGetUserAvatarFailed(string errorMessage)
    { 
    }
}
