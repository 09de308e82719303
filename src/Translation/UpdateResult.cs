#region Using directives


#endregion

namespace Studio.Libraries.Translation
{
    /// <summary>
    /// Values are explicit; only Ok means the source was updated, and every other value leaves it
    /// unchanged. Cancel comes from the user, not from a failure.
    /// </summary>
    public enum UpdateResult
    {
        /// <summary>
        /// The source has been updated (the translation file is relatively up to date)
        /// </summary>
        Ok=0,
        /// <summary>
        /// The source has not been updated (the cancel button has been pressed
        /// </summary>
        Cancel=1,
        /// <summary>
        /// The source has not been updated (the translation file is relatively up to date)
        /// </summary>
        NoUpdateRequired=2,
        /// <summary>
        /// The source has not been updated (an internal error in the libraries has occured)
        /// </summary>
        InternalError=3,
        /// <summary>
        /// The source has not been updated (the user has not the right to write the file, verify if the windows account is correct and the windows registry)
        /// </summary>
        ErrorSavingTranslationFile=4

    }

}
