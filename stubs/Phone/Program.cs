// Console start of the phone stand-in: one command a line from standard input, the screen after
// each. ORGUAPI_URL points the app at the service; --airplane starts with the connection off.
var phone = new Phone(Environment.GetEnvironmentVariable("ORGUAPI_URL"), args.Contains("--airplane"));
Console.WriteLine(phone.Screen());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
    Console.WriteLine(phone.Command(line));
