/*
 * Holds the Facebook Graph profile-picture address template, where {0} takes a user id.
 */
using UnityEngine;

public static class Const_Facebook {
    public const string IconUrl = "https://graph.facebook.com/{0}/picture?type=large";
}
