using System;

namespace FileCoder.Objects
{
    /// <summary>
    /// Cryptographic actions
    /// </summary>
    public enum CryptAction { Encrypt, Decrypt, Unknown };
    
    /// <summary>
    /// FileCoder error codes
    /// </summary>
    public enum FCError
    {
		// CODE	// DESCRIPTION
		/// <summary>
		/// No error
		/// </summary>
		NoError,
		/// <summary>
        /// Exception managed by the CoreSSL class
		/// </summary>
        CryptError,
        /// <summary>
        /// Wrong password
        /// </summary>
        WrongKeyError,
        /// <summary>
        /// Wrong data for the file decryption. Is this file a FileCoder 1.3/1.4 file?
        /// </summary>
        WrongDataError,
        /// <summary>
        /// Exception ocurred during the opening of input file
        /// </summary>
        OpenFileError,
        /// <summary>
        /// Exception ocurred during the writing of the output file
        /// </summary>
        WriteDataFileError,
        /// <summary>
        /// Exception ocurred during the reading of the input file
        /// </summary>
        ReadDataFileError,
		/// <summary>
		/// An error ocurred during the text data encryption o decryption
		/// </summary>
        ProcessTextError,
		/// <summary>
		/// Exception thrown by the HeaderHandler or CoreSSL class
		/// </summary>
        ProcessFileError,
		/// <summary>
		/// Control flow should never reach here.
		/// </summary>
        UnknownError,
		/// <summary>
        /// FileCoder initialization error.
		/// </summary>
        InitError,
		/// <summary>
		/// This file contains dual data, a previous and a next encrypted data.
		/// </summary>
        DoubleCrypt,
		/// <summary>
		/// This file is not in FileCoder 1.3/1.4 format
		/// </summary>
        NoCryptFileError,
		/// <summary>
		/// The size of this file is zero, i.e. is an empty file, nothing to do, it can't be crypted
		/// </summary>
        EmptyFileError
    }
}
