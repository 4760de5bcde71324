using System;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace IPControl
{
    /// <summary>
    /// Wraps one TcpClient, either plain or TLS, chosen per Connect call. BeginConnect and
    /// BeginRead callbacks run on thread-pool threads, so both events fire off the GUI thread.
    /// Handlers must marshal any control access themselves.
    /// </summary>
    class Socket   //trida pro komunikaci s TCP sokety
    {
        private string host;   //adresa serveru
        private bool SSL;      //pouziti SSL
        TcpClient client;      //tridni promenna pro TCP klienta
        NetworkStream stream;   //tridni promenna pro Stream
        SslStream sslStream;   //tridni promenna pro SSL Stream
        bool c_connecting;    //jestli prave probiha pokus o connect
        bool c_failed;        //jestli je connect failnuty
        /// <summary>
        /// One buffer is shared by every read. Only one BeginRead is outstanding at a time, and
        /// each callback copies the received bytes out before issuing the next read into the same
        /// buffer.
        /// </summary>
        private byte[] myReadBuffer = new byte[16384];   //definice receive bufferu
        public delegate void SocketCallbackEventHandlerDR(byte[] data);   //definice delegata na prijem dat z TCP
        public delegate void SocketCallbackEventHandlerConn();   //Definice delegata na connect

        public event SocketCallbackEventHandlerDR DataReceivedCallback;  //registrovani delegata v dostavame zpet ke grafickemo prvku
        public event SocketCallbackEventHandlerConn SocketConnected;      //registrovani delegata v dostavame zpet ke grafickemo prvku
        
        /// <summary>
        /// The events are assigned here, not added with +=, so each starts with exactly these
        /// handlers. Either handler may be null; every raise checks for null first.
        /// </summary>
        public Socket(SocketCallbackEventHandlerDR datareceivedcallback, SocketCallbackEventHandlerConn connectedcallback)
        {
            DataReceivedCallback = datareceivedcallback;  //Vztaveni metody (delegata) z parametru do promenne (pri inicializaci Socket objektu
            SocketConnected = connectedcallback;          //Vztaveni metody (delegata) z parametru do promenne (pri inicializaci Socket objektu
        }

        /// <summary>
        /// A certificate is accepted only with no policy errors at all. Any error, including a name
        /// mismatch against the host passed to AuthenticateAsClient, makes the handshake throw
        /// AuthenticationException.
        /// </summary>
        private static bool ValidateServerCertificate(object sender,X509Certificate certificate,X509Chain chain,SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;

            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Certificate error: {0}", sslPolicyErrors);
            //SslPolicyErrors are None, RemoteCertificateNotAvailable, RemoteCertificateNameMismatch, RemoteCertificateChainErrors — any combination of these enumeration values
            return false;
        }

        /// <summary>
        /// Completion callback for BeginConnect, running on a thread-pool thread. It is also the
        /// only place the read loop is started, through the first BeginRead.
        /// </summary>
        private void myConnectCallBack(IAsyncResult ar) //delegat ktery se vola vzdy pri uspesnem SOCKET connectu
        { 
            // Only the first invocation per Connect does any work. Connect sets c_connecting before
            // BeginConnect, and it is cleared just below, so a repeated callback returns here.
            if (!c_connecting)  //pojistka pro opakovane vyplaveni delegat, pokud jej nezakazeme je uvnitr nej myTcpClient.EndConnect(ar) - nez existuje doba
            {                   // opakovani delegata - to zpusobuje vyjimku v aplikaci a zcela zbytecne hazi worker v GUI
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Socket connected, 2nd callback - ignoring it");
                return;
            }
            // Cleared before anything can fail, so Connecting() reports false once the attempt has
            // ended either way. Callers read "not connecting and not connected" as a failed
            // attempt.
            c_connecting = false;   //emitovani pokusu o spojeni (setrvaba na screenu Registering
            try         //kvuli stabilite je ve vsech delegatech try catch, jinak se muze stat ze vyhrdi exception a aplikace spadne
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Socket connected");
                System.Threading.Thread.Sleep(10); //pojistka pro dojeti dat

                // AsyncState is the TcpClient that Connect passed to BeginConnect.
                TcpClient myTcpClient = (TcpClient)ar.AsyncState;

                try
                {
                    myTcpClient.EndConnect(ar);
                }
                catch (Exception myException)
                {
                    Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > SocketConnect  myTcpClient.EndConnect Exception:" + myException.Message);
                    c_failed = true;
                }

                if(!SSL)  //pokud neni SSL (dairekt)
                {
                    stream = myTcpClient.GetStream();  //vezmeme strem z tcpclienta
                    try
                    {
                        stream.BeginRead(myReadBuffer, 0, myReadBuffer.Length, new AsyncCallback(myReadCallBack), stream); //zahajeni cteni ze streamu
                                                                                              //stream->provazuje se s client
                                                                                              //ready string je takhle dekodovan a aplikace pokracuje.
                    }
                    catch (Exception myException)
                    {
                        Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > SocketConnect stream.BeginRead Exception:" + myException.Message);
                        c_failed = true;
                    }
                }
                else //pokud je SSL (AP)
                {
                    // With leaveInnerStreamOpen false, disposing sslStream also closes the
                    // underlying network stream.
                    sslStream = new SslStream(myTcpClient.GetStream(), false, new RemoteCertificateValidationCallback(ValidateServerCertificate), null);
                    //vytvoroime sslstreamu, atributy automaticky vyvola delegat pro kontrolu certifikatu

                    try
                    {
                        // Blocks this pool thread until the TLS handshake finishes. The server
                        // name checked against the certificate is the host given to Connect.
                        sslStream.AuthenticateAsClient(host); //autentizace proti serveru
                    }
                    catch (AuthenticationException e)
                    {
                        Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Exception: {0}", e.Message);
                        if (e.InnerException != null)
                        {
                            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Inner exception: {0}", e.InnerException.Message);
                        }
                        Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Authentication failed - closing the connection.");
                        myTcpClient.Close();
                        c_failed = true;
                    }
                    sslStream.BeginRead(myReadBuffer, 0, myReadBuffer.Length, new AsyncCallback(myReadCallBack), sslStream);
                    //zahajeni cteni ze streamu, nyni nikoliv obyeny stream, ale sslstream, ktery si vcerejcej nyni vse privlastnil
                    //AP odpovi pomalu. do te doby se  myConnectCallBack() vyplavi - nic se nedeje, AP odpovi ready, odpoved se deinkriptuje a  
                    //prechazi k aplikaci
                }

                // Raised only once the connect, and the handshake for SSL, have succeeded.
                if (!c_failed && SocketConnected != null)
                    SocketConnected();  //tento delegat informuje hlavicku Gui, ze socket je connected
            }
            catch (Exception myException)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > SocketConnectException:" + myException.Message);
                c_failed = true;
            }
        }

        /// <summary>
        /// Handles one completed read, hands the bytes on, then issues the next read. This keeps
        /// exactly one read pending until a read ends with zero bytes, which closes the stream.
        /// </summary>
        private void myReadCallBack(IAsyncResult ar) //delegat vyvolany po prijmu zpravy od AP nebo DEV
        {
            try   //vse v try catch pro stabilitu
            {
                if(!SSL)  //pokud bezime primo
                {
                    NetworkStream myNetworkStream = (NetworkStream)ar.AsyncState;
                    int myByteRead = 0;

                    try
                    {
                        myByteRead = myNetworkStream.EndRead(ar);
                    }
                    catch (Exception myException)
                    {
                        Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > SocketRead myNetworkStream.EndRead Exception:" + myException.Message);
                    }

                    // Each step of the plain branch has its own try. An exception thrown by the
                    // receive handler is logged, and the next BeginRead is still issued.
                    try
                    {
                        if (myByteRead > 0)
                        {
                            // The handler gets an array sized to the bytes actually received; for
                            // example, 12 bytes read gives a 12-byte array. The shared buffer can
                            // then be reused by the next read.
                            byte[] recv = new byte[myByteRead]; //ulozi do bufferu prijatou zpravu
                            Array.Copy(myReadBuffer, 0, recv, 0, myByteRead);
                            if (DataReceivedCallback != null)
                                DataReceivedCallback(recv); //callback metodu, ktera je ve vnejsi Gui sekci oznamime ze jsem prijali data z Network Streamu
                                                            //v aplikaci je registrovana pouze jedena metodaregsistrovana do IPIF: DataReceived, kterou lze v behu menit
                                                            //je samozrejme mozne, ze byt aplikaci bude registrovano vic metod, pak budou tyto delegaty vyvolavany nullovany
                        }
                    }
                    catch (Exception myException)
                    {
                        Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > SocketRead process bytes Exception:" + myException.Message);
                    }
                    try
                    {
                        // Zero bytes mean the peer closed the connection (or the read failed):
                        // the stream is closed instead of reading again.
                        if (myByteRead > 0)
                            myNetworkStream.BeginRead(myReadBuffer, 0, myReadBuffer.Length, new AsyncCallback(myReadCallBack), myNetworkStream);
                        else
                            myNetworkStream.Close();
                        //zajadme se opkovanim ozaadaveku na cteni, kvuli stabilite necekame hned na dalsi prijem
                    }
                    catch (Exception myException)
                    {
                        Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > SocketRead myNetworkStream.BeginRead Exception:" + myException.Message);
                    }
                    
                }
                else //pokud bezime pres SSL
                {
                    SslStream myNetworkStream = (SslStream)ar.AsyncState;       //wrapper je castovan do SSL Streamu
                    // Unlike the plain branch, an exception in this block skips the BeginRead
                    // below. No further data is then read on this connection.
                    int myByteRead = myNetworkStream.EndRead(ar);               //vyzvedneme pocet prijmutych Bytu
                    if (myByteRead > 0)
                    {
                        byte[] recv = new byte[myByteRead];   //nakopirujeme si bajty z bufferu do stringu
                        Array.Copy(myReadBuffer, 0, recv, 0, myByteRead);
                        //nakanalizujeme SSL string do okna
                        if (DataReceivedCallback != null)
                            DataReceivedCallback(recv);  //predame string metode v aplikaci
                    }
                    // Zero bytes mean the server closed the connection.
                    if (myByteRead > 0)
                        myNetworkStream.BeginRead(myReadBuffer, 0, myReadBuffer.Length, new AsyncCallback(myReadCallBack), myNetworkStream);
                    else
                        myNetworkStream.Close();
                    //zajedem se pokracovat, abychom nemeli dokola stejne rozpracovane jedny data
                    //opakuje se deinkription, prekopirovani a vyvolani callbacku
                }
            }
            catch (ArgumentException e)
            {
                if (Connected())	// Check Connected every OnReceived to check if the server disconnected
                    client.Close();

                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > SocketReadException Argument {0}", e);
            }
            catch (Exception myException)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > SocketReadException:" + myException.Message);
            }
        }

        /// <summary>
        /// The port string goes through Convert.ToUInt16. Non-numeric text throws FormatException
        /// and values above 65535 throw OverflowException. Neither is caught here, so both reach
        /// the caller.
        /// </summary>
        public void Connect(String server, String port, bool ssl)
        {
            try
            {
                host = server;  //uschovame adresu pro SSL connect
                SSL = ssl;

				// Streams from a previous connection are disposed before a new TcpClient replaces
				// the client field.
				if (stream != null)
				{
					stream.Flush();
					stream.Dispose();
				}

				if (sslStream != null)
				{
					sslStream.Flush();
					sslStream.Dispose();
				}
				stream = null;
				sslStream = null;

				client = new TcpClient();   //zalozime noveho TCP klienta
                // SendTimeout only bounds synchronous writes in Send. It does not limit how long
                // BeginConnect may take.
                client.SendTimeout = 10000;   //nastavime timeout na 10 sekund
                // The flags are set before BeginConnect, whose callback may run before it returns.
                c_connecting = true;//nastavime priznak ze se prave connectuji
                c_failed = false;  //nastavime priznak ze nejsme v connect fail
                client.BeginConnect(server, Convert.ToUInt16(port), new AsyncCallback(myConnectCallBack), client);
                //BeginConect 1 parametr- IP adresa 2. parametr=port, 3. parametr = delegat = metoda co se vola po uspesnem connectu 4., TCP klient

                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Socket connect");
            }
            catch (ArgumentNullException e)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > ArgumentNullException: {0}", e);
            }
            catch (SocketException e)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > SocketException: {0}", e);
            }
        }

        /// <summary>
        /// Writes synchronously on the calling thread. Data is silently dropped unless the stream
        /// for the current mode exists and the client reports Connected. Write failures, including
        /// null data, are only logged.
        /// </summary>
        public void Send(byte[] data)  //metoda pro odeslani bajtu (v app se primo odesilaji stringy, ale muzou tam byt i data) - potencialni bug,kdybychom v app chteli poslat hezky UTF-8 smisene se stringem
        {
            try
            {
                if (SSL == false)  //pokud SSL neni
                {
                    if (stream != null)    //pokud je stream platny
                    {
                        if (client != null)  //pokud je client platny
                        {
                            if (client.Connected == true)  //pokud je client connected
                            {
                                stream.Write(data, 0, data.Length);         //zapiseme data do streamu
                                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Socket send bytes:" + data.Length.ToString() + "\n");
                            }
                        }
                    }
                }
                else          //pokud je ssl
                {
                    if (sslStream != null)   //pokud je sslstream
                    {
                        if (client != null)  //pokud je client
                        {
                            if (client.Connected == true)  //pokud je conneted
                            {
                                sslStream.Write(data, 0, data.Length);         //zapiseme data do streamu
                            }
                        }
                    }
                }
            }
            catch  //pokud se neco pokazi, jsme v failed
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Stream send crash");
            }
        }

        /// <summary>
        /// The fields are not reset here. Connected(), Connecting() and Failed() keep reading the
        /// closed objects and the last flags.
        /// </summary>
        public void Close() //zavreni tcp socketu
        {
            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Socket close");
			if (stream != null)
			{
				stream.Flush();
				stream.Close();
				stream.Dispose();
			}

			if (sslStream != null)
			{
				sslStream.Flush();
				sslStream.Close();
				sslStream.Dispose();
			}


			if (client != null)
			{ 
				client.Close();
			}
        }

        /// <summary>
        /// TcpClient.Connected reflects the socket state as of its last I/O operation. A peer that
        /// vanished without closing still reads as connected until a read or write fails. The
        /// link counts as connected only once the connect callback has set up the stream that
        /// Send writes to; before that, a send would be dropped.
        /// </summary>
        public bool Connected()//vraci, jestli je socket v online
        {
            if (client != null)  //pokud je instance TCP Socketku
            {
                return client.Connected && (SSL ? (object)sslStream : stream) != null; //vratime property connected
            }
            return false;  //TCP Socketka je null, pak neni nic connected
        }

        public bool Connecting() //vraci, jestli socket je v handshake (connecting)
        {
            return c_connecting;
        }
        /// <summary>
        /// Reset to false only by Connect.
        /// </summary>
        public bool Failed()//vraci, jestli socket je v failed
        {
            return c_failed;
        }
    }
}
