/*
 * Stages of an HTTP download, from connecting through reading to Done or Error.
 */
using UnityEngine;

public enum HttpDownloadState
{
    None,
    Connecting,
    Connected,
    Reading,
    HasRead,
    Done,
    Error
}
