using System;
using System.IO;

namespace LorvoRix.Modules.UserAccess
{
  class Program
  {
    /*
     * This is a program to change the username and password file for LorvoRix.
     * It asks for new expert, service and customer username and password input,
     * then writes the encrypted values to the .xcua file.
     * 
     * (This is strictly used for team member use during development)
     * 
     */

    static void Main(string[] args)
    {
      //Create filepath
      string filePath = @"..\..\..\LorvoRix.Desktop\bin\Release\";

      string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      // The trailing backslash lets the file name be appended by plain concatenation.
      string appPath = Path.Combine(appDataPath, "LorvoRix" + "\\");

      string username;
      string password;
      string servicename;
      string servicepassword;
      string guestname;
      string guestpassword;

      //Grab the encryption function from authentication service.
      AuthenticationService auth = new AuthenticationService(null); // don't need event agg, just the encryption function.

      //In the event admin forgets their password, this will reset it
      Console.WriteLine("This program is used to change/create new usernames and passwords for LorvoRix.");
      Console.WriteLine("Enter a Username for Expert");
      username = Console.ReadLine();
      Console.WriteLine("Enter a Password for Expert");
      password = Console.ReadLine();
      Console.WriteLine("Enter a Username for Service");
      servicename = Console.ReadLine();
      Console.WriteLine("Enter a Password for Service");
      servicepassword = Console.ReadLine();
      Console.WriteLine("Enter a Username for Customer");
      guestname = Console.ReadLine();
      Console.WriteLine("Enter a Password for Customer");
      guestpassword = Console.ReadLine();

      // True writes to the release build folder instead of AppData.
      bool development = false;

      // Write to the file.
      if(development)
      {
        using (StreamWriter writer = new StreamWriter(filePath + "UserAccess.xcua"))
        {
          writer.WriteLine(auth.EncryptString(username));
          writer.WriteLine(auth.EncryptString(password));
          writer.WriteLine(auth.EncryptString(servicename));
          writer.WriteLine(auth.EncryptString(servicepassword));
          writer.WriteLine(auth.EncryptString(guestname));
          writer.WriteLine(auth.EncryptString(guestpassword));
        }
      }
      else
      {
        // Creates or overwrites the file in the per-user AppData folder, so only the account
        // running this tool gets the new credentials. The LorvoRix folder must already exist, or
        // the writer throws.
        using (StreamWriter writer = new StreamWriter(appPath + "UserAccess.xcua"))
        {
          // One encrypted value per line, in this fixed order: expert name, expert password,
          // service name, service password, customer name, customer password.
          writer.WriteLine(auth.EncryptString(username));
          writer.WriteLine(auth.EncryptString(password));
          writer.WriteLine(auth.EncryptString(servicename));
          writer.WriteLine(auth.EncryptString(servicepassword));
          writer.WriteLine(auth.EncryptString(guestname));
          writer.WriteLine(auth.EncryptString(guestpassword));
        }
      }


      Console.WriteLine("File has been updated with the new username and passwords. Press Enter to exit.");
      // Waits for Enter so the console window stays open to show the message.
      Console.ReadLine();
    }
  }
}
