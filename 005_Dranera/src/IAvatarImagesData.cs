/*
 * Supplies avatar image parameters as an array and raises an event when they change.
 */
using System;

public interface IAvatarImagesData
{
    AvatarImageParameters[] GetAvatarImagesData();

    event Action AvatarParametersChanged;
}
