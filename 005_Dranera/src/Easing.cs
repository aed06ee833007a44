/// <summary>
/// Maps the linear progress of a transition, from 0 to 1, to its eased progress.
/// </summary>
public delegate float Easing(float progress);
