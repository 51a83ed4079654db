using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows;

/**
* Notes: 
*  This class is used to implement user authentication. It reads in
*  from UserAccess.xcua and parses the expert, service and customer usernames and passwords and compares the 
*  username and password passed into the login function.
*
*/
namespace LorvoRix.Modules.UserAccess
{
  public class AuthenticationService : IAuthentication
  {
    private IEventAggregator _eventAggregator;
    AuthorizationLevel _authorizationLevel = AuthorizationLevel.None;

    // Key phrase used by the encryption function
    private string _inputKey = "INPUT_KEY_PLACEHOLDER";
    // Salt text used by the encryption function
    private string _salt = "SALT_PLACEHOLDER";


    public AuthenticationService(IEventAggregator eventAggregator)
    {
      _eventAggregator = eventAggregator; // passes the eventAggregator reference into here

    }

    /*
    *  This function takes a username, password, and authorization level as parameters.
    *  The function validates the username and password against indexes in a list of strings that contains the username and password,
    *  and is read from UserAccess.xcua
    *  
    */
    public bool Login(String username, String password, AuthorizationLevel level)
    {
      bool returnValue = false; // return value

      List<string> values = new List<string>(); //list to hold username and password

      string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      string appPath = Path.Combine(appDataPath, "LorvoRix" + "\\"); // appdata storage folder

      // Read in the files
      try
      {
        using (StreamReader reader = new StreamReader((appPath + "UserAccess.xcua"), true)) // user app data storage
        {
          while (reader.Peek() >= 0)
          {
            values.Add(reader.ReadLine());
          }
        }
      }
      catch(IOException)
      {
        using (StreamReader reader = new StreamReader(("UserAccess.xcua"), true)) // loose file on desktop, during development.
        {
          while (reader.Peek() >= 0)
          {
            values.Add(reader.ReadLine());
          }
        }
      }

      switch(level)
      {
        case AuthorizationLevel.Expert:
          
          // Look at index 0 and 1 -> Administrator | -> Expert
          DecryptString(values[0]);
          DecryptString(values[1]);
          if (username == DecryptString(values[0]) && password == DecryptString(values[1]))
          {
            returnValue = true;
          }
          break;

        case AuthorizationLevel.Service:
          // Look at index 2 and 3 -> Service
          if (username == DecryptString(values[2]) && password == DecryptString(values[3]))
          {
            returnValue = true;
          }
          break;

        case AuthorizationLevel.Customer:
          // Look at index 4 and 5 -> Guest | -> Customer
          if (username == DecryptString(values[4]) && password == DecryptString(values[5]))
          {
            returnValue = true;
          }
          break;
        case AuthorizationLevel.User:
          returnValue = true;
          break;
      }

      if (returnValue == true)
      {
        _authorizationLevel = level;
        _eventAggregator.GetEvent<AuthorizationChangedEvent>().Publish(level);
      }

      return returnValue; // determines if username and password is valid based on the level.

    }

    public void Logout()
    {
      _authorizationLevel = AuthorizationLevel.None;
      _eventAggregator.GetEvent<AuthorizationChangedEvent>().Publish(AuthorizationLevel.None);
    }

    public AuthorizationLevel GetAuthorization()
    {
      return _authorizationLevel;
    }

    /***********CRYPTO FUNCTIONS******************/
    /*
    *  This function takes a string of cipherText as a paramater and decrypts the string using RijndaelManaged to a readable string format
    *     
    *  @return string
    */
    public string DecryptString(string cipherText)
    {
      if (string.IsNullOrEmpty(cipherText))
      {
        throw new System.ArgumentNullException();
      }
      string plaintext;

      RijndaelManaged rij = NewRijndaelManaged(_salt, _inputKey);
      ICryptoTransform decryptor = rij.CreateDecryptor(rij.Key, rij.IV);

      byte[] cText = System.Convert.FromBase64String(cipherText); //decodes the base 64 string to bytes.

      // Open the streams used for the decryption
      using (MemoryStream msDecrypt = new MemoryStream(cText))
      {
        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
        {
          using (StreamReader srDecrypt = new StreamReader(csDecrypt))
          {
            plaintext = srDecrypt.ReadToEnd();// Read the decrypted bytes from the decrypting stream and place them in a string
          }
        }
      }
      return plaintext;
    }

    /*
    *  This function takes a string of text as a paramater and encrypts the readable string to an encrypted string to be stored in the .xcua file
    *     
    *  @return string
    */
    public string EncryptString(string text)
    {
      if (string.IsNullOrEmpty(text))
      {
        throw new ArgumentNullException();
      }

      RijndaelManaged rij = NewRijndaelManaged(_salt, _inputKey); //create encryption

      ICryptoTransform encryptor = rij.CreateEncryptor(rij.Key, rij.IV); //initialize Encryption

      MemoryStream msEncrypt = new MemoryStream();

      // place the bytes into the crypto stream
      using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
      {
        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
        {
          swEncrypt.Write(text); //encrypt the input string
        }
      }

      return Convert.ToBase64String(msEncrypt.ToArray()); // return the byte stream as a base 64 string
              
    }

    /*
    *  This function takes a string salt and inputKey and creates a Rijndael cipher with its default key and block size.
    *     
    *  @return RijndaelManaged
    */
    private static RijndaelManaged NewRijndaelManaged(String salt, String inputKey)
    {
      Byte[] utf8Salt = Encoding.ASCII.GetBytes(salt); //converts the salt string to an ascii byte stream
            
      //derives the key material from the inputKey and the salt. (SALT IS HARDCODED)
      Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(inputKey, utf8Salt);

      //Creates the Rijndael cipher
      RijndaelManaged rijn = new RijndaelManaged();

      //key from the cipher's key size
      rijn.Key = key.GetBytes(rijn.KeySize / 8);

      //IV from the cipher's block size
      rijn.IV = key.GetBytes(rijn.BlockSize / 8);
            
      return rijn;
    }

  }

}
