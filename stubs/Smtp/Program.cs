// Stand-in for the mail server: a small SMTP server on a loopback port. It takes EHLO/HELO, MAIL,
// RCPT, DATA, RSET, NOOP and QUIT, and writes each message it receives to the folder as an .eml
// file (the envelope's sender and recipients first, as X-Sender and X-Receiver lines).
// Usage: SmtpStandIn <port> <folder>
using System.Net;
using System.Net.Sockets;
using System.Text;

Directory.CreateDirectory(args[1]);
var escucha = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
escucha.Start();
Console.WriteLine("SMTP stand-in on 127.0.0.1:" + args[0]);
int mensajes = 0;
while (true)
{
    var cliente = escucha.AcceptTcpClient();
    new Thread(() => Atiende(cliente)) { IsBackground = true }.Start();
}

void Atiende(TcpClient cliente)
{
    using var _ = cliente;
    var red = cliente.GetStream();
    var lector = new StreamReader(red, Encoding.Latin1);
    var escritor = new StreamWriter(red, Encoding.Latin1) { NewLine = "\r\n", AutoFlush = true };
    string remitente = null;
    var destinatarios = new List<string>();
    escritor.WriteLine("220 localhost SMTP stand-in");
    try
    {
        for (string linea; (linea = lector.ReadLine()) != null;)
        {
            string orden = linea.Length >= 4 ? linea[..4].ToUpperInvariant() : linea.ToUpperInvariant();
            switch (orden)
            {
                // Unlike a real mail server, this one offers no AUTH or STARTTLS after EHLO and
                // accepts any sender and recipient without checking them; nothing is relayed or
                // delivered.
                case "EHLO": escritor.WriteLine("250-localhost"); escritor.WriteLine("250 8BITMIME"); break;
                case "HELO": escritor.WriteLine("250 localhost"); break;
                case "MAIL": remitente = linea[(linea.IndexOf(':') + 1)..].Trim(); destinatarios.Clear(); escritor.WriteLine("250 OK"); break;
                case "RCPT": destinatarios.Add(linea[(linea.IndexOf(':') + 1)..].Trim()); escritor.WriteLine("250 OK"); break;
                case "RSET": remitente = null; destinatarios.Clear(); escritor.WriteLine("250 OK"); break;
                case "NOOP": escritor.WriteLine("250 OK"); break;
                case "QUIT": escritor.WriteLine("221 Bye"); return;
                case "DATA":
                    if (remitente == null || destinatarios.Count == 0) { escritor.WriteLine("503 MAIL and RCPT first"); break; }
                    escritor.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    var texto = new StringBuilder();
                    texto.Append("X-Sender: ").Append(remitente).Append("\r\n");
                    foreach (var d in destinatarios) texto.Append("X-Receiver: ").Append(d).Append("\r\n");
                    for (string l; (l = lector.ReadLine()) != null && l != ".";)
                        texto.Append(l.StartsWith('.') ? l[1..] : l).Append("\r\n");
                    string archivo = Path.Combine(args[1], DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref mensajes) + ".eml");
                    File.WriteAllText(archivo, texto.ToString(), Encoding.Latin1);
                    Console.WriteLine("Mensaje: " + archivo);
                    remitente = null; destinatarios.Clear();
                    escritor.WriteLine("250 OK");
                    break;
                default: escritor.WriteLine("502 Command not implemented"); break;
            }
        }
    }
    catch (IOException) { }
}
