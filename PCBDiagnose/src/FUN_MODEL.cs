namespace PCBDiagnose
{
    /// <summary>
    /// The working mode: leakage (failure) detection, left/right comparison, or the 3D heat view.
    /// None of them is 0, which the code keeps apart from all three.
    /// </summary>
    public enum FUN_MODEL
    {
        Leakage = 1,
        Compared = 2,
        heat_3d = 3
    }
}
