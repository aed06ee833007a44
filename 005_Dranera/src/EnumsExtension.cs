/*
 * Converts between room names and camera anchors for the four rooms, Gym, Headquarters, Hospital
 * and Warehouse, throwing for values outside that set. ToAnchorId is an extension on RoomName.
 * IsRoomAnchor and ToRoomName are plain static methods, so they are called on the class, not on an
 * anchor value.
 */
using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// Conversions between the rooms and the camera anchors of the military base. The headquarters
/// room is seen from the HQ room anchor; the overview, command centre and recruitment field
/// anchors are not rooms.
/// </summary>
public static class EnumsExtension
{
    /// <summary>
    /// Rooms other than the four above throw rather than return a fallback anchor.
    /// </summary>
    public static MilitaryBaseCameraAnchorId ToAnchorId(this RoomName roomName)
    {
        switch (roomName)
        {
            case RoomName.Gym:
                return MilitaryBaseCameraAnchorId.Gym;
            case RoomName.Headquarters:
                return MilitaryBaseCameraAnchorId.HQRoom;
            case RoomName.Hospital:
                return MilitaryBaseCameraAnchorId.Hospital;
            case RoomName.Warehouse:
                return MilitaryBaseCameraAnchorId.Warehouse;
            default:
                throw new ArgumentOutOfRangeException("roomName", roomName, "The room has no camera anchor.");
        }
    }

    /// <summary>
    /// True exactly for the anchors that ToRoomName accepts, so calling it first avoids the
    /// exception.
    /// </summary>
    public static bool IsRoomAnchor(MilitaryBaseCameraAnchorId anchorId)
    {
        switch (anchorId)
        {
            case MilitaryBaseCameraAnchorId.Gym:
            case MilitaryBaseCameraAnchorId.HQRoom:
            case MilitaryBaseCameraAnchorId.Hospital:
            case MilitaryBaseCameraAnchorId.Warehouse:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// This is the inverse of ToAnchorId over the four rooms; for example, HQRoom maps back to
    /// Headquarters.
    /// </summary>
    public static RoomName ToRoomName(MilitaryBaseCameraAnchorId anchorId)
    {
        switch (anchorId)
        {
            case MilitaryBaseCameraAnchorId.Gym:
                return RoomName.Gym;
            case MilitaryBaseCameraAnchorId.HQRoom:
                return RoomName.Headquarters;
            case MilitaryBaseCameraAnchorId.Hospital:
                return RoomName.Hospital;
            case MilitaryBaseCameraAnchorId.Warehouse:
                return RoomName.Warehouse;
            default:
                throw new ArgumentOutOfRangeException("anchorId", anchorId, "The camera anchor is not a room.");
        }
    }
}
