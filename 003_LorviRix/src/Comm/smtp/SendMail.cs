/*
 * Sends mail through one configured SMTP server, with credentials and optional TLS. Send checks
 * the configuration, recipients, subject and body, then probes the server with a plain TCP connect
 * before it builds the message. After that it adds recipients and an optional file attachment and
 * hands the message to SmtpClient. SMTP failures are mapped by status code to globalized error
 * exceptions; the shorter Send overload passes an empty attachment.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Net.Sockets;
using System.Reflection;
using log4net;
using LorviRix.Adapters.ioc.Castle.Attributes;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;
using LorviRix.Resources;

namespace LorviRix.Comm.smtp
{
  public class SendMail : Interfaces.ISendMail
  {
    /// <summary>
    /// Used when the constructor receives port 0.
    /// </summary>
    private const int DefaultServerPort = 25;

    private readonly string _serverAddess;
    private readonly int _serverPort;
    private readonly bool _useTls;
    /// <summary>
    /// Held in milliseconds for the probe socket's send and receive timeouts.
    /// </summary>
    private readonly int _testMailConnectionTimeout;
    private readonly NetworkCredential _credentials;

    private string ServerUri => $"smtp://{_serverAddess}:{_serverPort}";

    private static readonly log4net.ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// The attribute carries the setting name and a default of 00:00:20 for the probe timeout.
    /// </summary>
    public SendMail(string serverAddess, int serverPort, string userName, string password, bool useTls,
      [UseAppSetting("TestMailConnectionTimeout", Default = "00:00:20")]
      TimeSpan testMailConnectionTimeout)
    {
      _serverAddess = serverAddess;
      // Only 0 selects port 25; any other value is kept as given.
      _serverPort = serverPort != 0 ? serverPort : DefaultServerPort;
      // A credential object is always built here, even from empty values, so _credentials is never
      // null after construction.
      _credentials = new NetworkCredential(userName, password);
      _useTls = useTls;
      // The cast drops fractional milliseconds; the default of 20 seconds gives 20000.
      _testMailConnectionTimeout = (int) testMailConnectionTimeout.TotalMilliseconds;
    }
    /// <summary>
    /// Supplies the sender address when Send receives no from address.
    /// </summary>
    private string AccountUsername 
    {
      get { return _credentials.UserName; }
    }

    public bool CanSend
    {
      // Only checks that a server address is set; reachability is tested separately by CanConnect.
      get { return !string.IsNullOrEmpty(_serverAddess); }
    }

    public void Send(string fromAddress, string fromName, string recipientList, string subject, string messageBody)
    {
      // An empty attachment path means no attachment is added.
      Send(fromAddress, fromName, recipientList, subject, messageBody, string.Empty);
    }

    public void Send(string fromAddress, string fromName, string recipientList, string subject, string messageBody,
      string attachment)
    {
      //ensure server for mail is setup
      if (!CanSend)
      {
        // Checks run in the order configuration, recipients, subject, body, then the network
        // probe, so bad input fails without any connection.
        throw GlobalizedErrorException.Create<ErrorCategory>(ErrorMessageId.SendMailConfigIncomplete, new ErrorCategory());
      }

      if (string.IsNullOrEmpty(recipientList))
      {
        throw GlobalizedErrorException.Create<InvalidRecipientsCategory>(ErrorMessageId.SendMailInvalidRecipient,
          new InvalidRecipientsCategory{ Recipients = recipientList});
      }

      fromAddress = string.IsNullOrEmpty(fromAddress) ? AccountUsername : fromAddress;
      if (string.IsNullOrEmpty(subject))
      {
        // Thrown for an empty subject as well as a null one.
        throw new ArgumentNullException(nameof(subject));
      }

      if (string.IsNullOrEmpty(messageBody))
      {
        throw new ArgumentNullException(nameof(messageBody));
      }
      // An unreachable server is reported as SendMailInvalidServer before any SMTP exchange is
      // tried.
      if(!CanConnect())
      {
        throw GlobalizedErrorException.Create<ConnectionFailureCategory>(ErrorMessageId.SendMailInvalidServer,
          new ConnectionFailureCategory {Param0 = ServerUri});
      }

      try
      {
        MailAddress fromMailAddress;
        try
        {
          // The display name is used only when fromName is non-empty.
          fromMailAddress = string.IsNullOrEmpty(fromName)
            ? new MailAddress(fromAddress)
            : new MailAddress(fromAddress, fromName);
        }
        catch (FormatException ex)
        {
          Log.ErrorFormat("Failed to send mail message - Format Exception: {0}", ex);
          // Not caught by the outer handlers, which catch only SmtpException and TimeoutException,
          // so it reaches the caller unchanged.
          throw GlobalizedErrorException.Create<ConnectionFailureCategory>(ErrorMessageId.SendMailInvalidEmailFormat,
            new ConnectionFailureCategory() { Param0 = fromAddress});
        }

        // Disposing the message at the end of the block also releases any attachment it holds;
        // Sender repeats the From address.
        using (var msg = new MailMessage
        {
          From = fromMailAddress,
          Sender = fromMailAddress,
          Subject = subject,
          SubjectEncoding = System.Text.Encoding.UTF8,
          Body = messageBody,
          BodyEncoding = System.Text.Encoding.UTF8
        })
        {
          // Recipients are added before the attachment, so an invalid recipient fails before the
          // file is opened.
          AddRecipientList(msg, recipientList);

          if (!string.IsNullOrEmpty(attachment))
          {
            // The attachment is sent as application/octet-stream, and its creation, write and
            // access dates are copied from the file system.
            var data = new Attachment(attachment, MediaTypeNames.Application.Octet);
            ContentDisposition disposition = data.ContentDisposition;
            disposition.CreationDate = System.IO.File.GetCreationTime(attachment);
            disposition.ModificationDate = System.IO.File.GetLastWriteTime(attachment);
            disposition.ReadDate = System.IO.File.GetLastAccessTime(attachment);
            msg.Attachments.Add(data);
          }

          // EnableSsl follows the useTls flag given to the constructor.
          var smtp = new SmtpClient(_serverAddess, _serverPort)
          {
            DeliveryMethod = SmtpDeliveryMethod.Network,
            EnableSsl = _useTls
          };

          if (_credentials != null)
          {
            smtp.Credentials = _credentials;
          }

          Log.Debug("Sending Mail Message");
          smtp.Send(msg);
          Log.Debug("Mail Message sent");
        }
      }
      catch (SmtpException ex)
      {
        Log.ErrorFormat("Failed to send mail message SMTP-EXCP: {0} {1}", ex.StatusCode, ex);
        // TranslateSmtpException throws in every case, so an SMTP error always leaves Send as a
        // globalized exception.
        TranslateSmtpException(ex, recipientList);
      }
      catch (TimeoutException ex)
      {
        Log.ErrorFormat("Failed to send mail message - TimeoutException: {0}", ex);
        throw GlobalizedErrorException.Create<ConnectionFailureCategory>(ErrorMessageId.SendMailConnectionTimeout,
          new ConnectionFailureCategory{ Param0 = ServerUri});
      }
    }

    private static void AddRecipientList(MailMessage msg, string toList)
    {
      var toaddresses = toList.Split(new[] { ',', ';' });
      toaddresses.Select(s => s.Trim()).Where(toaddr => !string.IsNullOrEmpty(toaddr)).ToList().ForEach(toaddr =>
      {
        Log.DebugFormat("msg.Add( {0} )", toaddr);
        MailAddress toAddress;
        try
        {
          // The first malformed address aborts the whole send, even if earlier addresses were
          // already added.
          toAddress = new MailAddress(toaddr);
        }
        catch (FormatException ex)
        {
          Log.ErrorFormat("Failed to send mail message - Format Exception: {0}", ex);
          throw GlobalizedErrorException.Create<ConnectionFailureCategory>(ErrorMessageId.SendMailInvalidEmailFormat,
            new ConnectionFailureCategory() { Param0 = toaddr });
        }
        msg.To.Add(toAddress);
      });
    }

    private bool CanConnect()
    {
      // Opens an IPv4 TCP socket to the server; the using block closes it on both the success and
      // the failure path.
      using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
      {
        socket.SendTimeout = _testMailConnectionTimeout;
        socket.ReceiveTimeout = _testMailConnectionTimeout;
        try
        {
          socket.Connect(_serverAddess, _serverPort);
          return true;
        }
        catch (Exception ex)
        {
          // Any connect failure is logged as a warning and reported as false rather than thrown.
          Log.WarnFormat("Failed to connect to {0} EXCP: {1}", ServerUri, ex);
        }
      }
      return false;
    }

    private void TranslateSmtpException(SmtpException e, string recipientList)
    {
      Log.ErrorFormat("Smtp Error Code={0} Message={1}", e.StatusCode, e.Message);

      // Statuses in the first group, and any status not listed, leave the switch and fall through
      // to the generic error at the end.
      switch (e.StatusCode)
      {
        //not handled
        case SmtpStatusCode.SystemStatus:
        case SmtpStatusCode.HelpMessage:
        case SmtpStatusCode.ServiceReady:
        case SmtpStatusCode.Ok:
        case SmtpStatusCode.UserNotLocalWillForward:
        case SmtpStatusCode.CannotVerifyUserWillAttemptDelivery:
        case SmtpStatusCode.StartMailInput:
        case SmtpStatusCode.MailboxBusy:
        case SmtpStatusCode.InsufficientStorage:
        // 453 and 535 have no named SmtpStatusCode member, so they are matched by casting the raw
        // code.
        case (SmtpStatusCode) 453:
        case SmtpStatusCode.UserNotLocalTryAlternatePath:
        case SmtpStatusCode.ExceededStorageAllocation:
        case SmtpStatusCode.CommandUnrecognized:
        case SmtpStatusCode.CommandNotImplemented:
        case SmtpStatusCode.BadCommandSequence:
        case SmtpStatusCode.CommandParameterNotImplemented:
          break;

        //handled
        case SmtpStatusCode.GeneralFailure:
          {
            throw GlobalizedErrorException.Create<ErrorCategory>(ErrorMessageId.SendMailGeneralError,
              new ErrorCategory());
          }

        case SmtpStatusCode.ServiceClosingTransmissionChannel:
        case SmtpStatusCode.ServiceNotAvailable:
          {
            throw GlobalizedErrorException.Create<ConnectionFailureCategory>(ErrorMessageId.SendMailInvalidServer,
              new ConnectionFailureCategory{ Param0 = ServerUri});
          }

        case SmtpStatusCode.LocalErrorInProcessing:
        // Both statuses are reported as a denied client connection.
        case SmtpStatusCode.ClientNotPermitted:
          {
            throw GlobalizedErrorException.Create<InvalidCredentialsCategory>(ErrorMessageId.SendMailClientConnectDenied,
              new InvalidCredentialsCategory());
          }

        case SmtpStatusCode.SyntaxError:
          {
            // The server's message text, trimmed, is passed on as the error detail.
            throw GlobalizedErrorException.Create<SmtpSyntaxErrorCategory>(ErrorMessageId.SmtpSyntaxError,
              new SmtpSyntaxErrorCategory{Detail = e.Message.Trim()});
          }

        case SmtpStatusCode.MustIssueStartTlsFirst:
          {
            throw GlobalizedErrorException.Create<ConnectionFailureCategory>(ErrorMessageId.SendMailTLSRequired,
              new ConnectionFailureCategory { Param0 = ServerUri});
          }

        case SmtpStatusCode.TransactionFailed:
        // Both statuses are reported as invalid credentials.
        case (SmtpStatusCode) 535:
          {
            throw GlobalizedErrorException.Create<InvalidCredentialsCategory>(ErrorMessageId.SendMailInvalidCredentials,
              new InvalidCredentialsCategory());
          }

        //using us like a relay not supported
        case SmtpStatusCode.MailboxUnavailable:
        case SmtpStatusCode.MailboxNameNotAllowed:
          {
            // Reports the whole recipient list, not only the address the server rejected.
            throw GlobalizedErrorException.Create<InvalidRecipientsCategory>(ErrorMessageId.SendMailInvalidRecipient,
              new InvalidRecipientsCategory{ Recipients = recipientList});
          }
           
        default:
          break;
      }
      // ErrorCode holds the enum name for named codes, e.g. "MailboxBusy", and the bare number for
      // unnamed ones, e.g. "453".
      throw GlobalizedErrorException.Create<UnknownErrorCodeCategory>(ErrorMessageId.SmtpGeneralFailure,
        new UnknownErrorCodeCategory{ ErrorCode = e.StatusCode.ToString()});
    }
  }
}
