namespace PasswordButtons
{
    /// <summary>
    /// The values follow the order of OptionForm's radio buttons, which are checked by index.
    /// </summary>
    public enum CopyAction
    {
        ReplaceAndConfirm,
        Replace,
        Add,
    }
}
