-- VallaFen database, mailing: the mail queue that Mailer.Database.MailerDatabase (029) reads and writes,
-- its SMTP settings and the EHS contract mail templates of SelriVex.Mailing (019). Run after 01_core.sql;
-- the EHS contract objects that the mailing jobs read and write come with 02_ehs_web.sql. Nothing here
-- sends mail: a sender outside this repository takes tasks from the queue (GetTaskId, GetTask, GetMail,
-- TaskSent/TaskFailed).
use VallaFen
go

-- ---------------------------------------------------------------- mail queue
-- Mail.Flags: 1 deleted, 2 sent, 4/8 priority, 16 a task failed, 32 sending; MailTask.Flags: 1 deleted,
-- 2 sent, 4/8 priority, 16 failed (Mailer.Core.Mail, Mailer.Core.Task).

create table Mail (IdMail int identity(1,1) primary key, Sender varchar(255) not null default '',
  Subject nvarchar(1000) not null default '', Body varbinary(max) null, Format int not null default 0,
  Flags int not null default 0, DateTimeInsert datetime not null default getdate(), DateTimeSendAt datetime not null default getdate())
go
create table MailTask (IdTask int identity(1,1) primary key, Id_Mail int not null, Id_Osoba int not null,
  Attempt int not null default 0, LastAttempt datetime null, Flags int not null default 0)
go
create table MailAttachment (IdAttachment int identity(1,1) primary key, Id_Mail int not null, Type int not null default 0,
  FileName nvarchar(255) not null default '', CID varchar(255) not null default '', MediaType varchar(255) not null default '',
  Data varbinary(max) null, Flags int not null default 0)
go

create procedure GetPromenna @Name varchar(50) as
  select Hodnota, isnull(Popis, '') from Promenne where Nazev = @Name
go
create procedure SaveMail @IdMail int, @Sender varchar(255), @Subject nvarchar(1000), @Body varbinary(max), @Format int,
  @Flags int, @DateTimeInsert datetime, @DateTimeSendAt datetime as
begin
  if (@IdMail = 0)
  begin
    insert into Mail (Sender, Subject, Body, Format, Flags, DateTimeInsert, DateTimeSendAt)
      values (@Sender, @Subject, @Body, @Format, @Flags, @DateTimeInsert, @DateTimeSendAt)
    return scope_identity()
  end
  update Mail set Sender = @Sender, Subject = @Subject, Body = @Body, Format = @Format, Flags = @Flags,
    DateTimeInsert = @DateTimeInsert, DateTimeSendAt = @DateTimeSendAt where IdMail = @IdMail
  return @IdMail
end
go
create procedure GetMail @IdMail int as
  select IdMail, Sender, Subject, Body, Format, Flags, DateTimeInsert, DateTimeSendAt from Mail where IdMail = @IdMail
go
create procedure DeleteMail @IdMail int as
begin
  delete from MailAttachment where Id_Mail = @IdMail
  delete from MailTask where Id_Mail = @IdMail
  delete from Mail where IdMail = @IdMail
end
go
create procedure SaveTask @IdTask int, @Id_Mail int, @Id_Osoba int, @Attempt int, @LastAttempt datetime, @Flags int as
begin
  if (@IdTask = 0)
  begin
    insert into MailTask (Id_Mail, Id_Osoba, Attempt, LastAttempt, Flags) values (@Id_Mail, @Id_Osoba, @Attempt, @LastAttempt, @Flags)
    return scope_identity()
  end
  update MailTask set Id_Mail = @Id_Mail, Id_Osoba = @Id_Osoba, Attempt = @Attempt, LastAttempt = @LastAttempt, Flags = @Flags
    where IdTask = @IdTask
  return @IdTask
end
go
-- the recipient's address (column 6) is the person's EMail
create procedure GetTask @IdTask int as
  select T.IdTask, T.Id_Mail, T.Id_Osoba, T.Attempt, T.LastAttempt, T.Flags, isnull(O.EMail, '')
  from MailTask T left join Osoby O on O.IDOsoba = T.Id_Osoba where T.IdTask = @IdTask
go
create procedure DeleteTask @IdTask int as
  delete from MailTask where IdTask = @IdTask
go
create procedure GetIdTaskList_Mail @Id_Mail int as
  select IdTask from MailTask where Id_Mail = @Id_Mail order by IdTask
go
create procedure GetTaskFlagsList_Mail @Id_Mail int as
  select Flags from MailTask where Id_Mail = @Id_Mail order by IdTask
go
-- the next task to send (0 none): neither deleted, sent nor failed, of a mail that is neither deleted nor
-- sent and is due, tried last at least SMTP_NextAttempt minutes ago; higher priority first
create procedure GetTaskId as
begin
  declare @IdTask int, @NextAttempt int
  select @NextAttempt = Hodnota from Promenne where Nazev = 'SMTP_NextAttempt'
  select top 1 @IdTask = T.IdTask from MailTask T join Mail M on M.IdMail = T.Id_Mail
  where (T.Flags & 19) = 0 and (M.Flags & 3) = 0 and M.DateTimeSendAt <= getdate()
    and (T.LastAttempt is null or dateadd(minute, isnull(@NextAttempt, 0), T.LastAttempt) <= getdate())
  order by (M.Flags & 12) desc, T.IdTask
  return isnull(@IdTask, 0)
end
go
-- a sent task; the mail counts as sent once none of its live tasks is left
create procedure TaskSent @IdTask int as
begin
  declare @Id_Mail int
  update MailTask set Flags = Flags | 2, Attempt = Attempt + 1, LastAttempt = getdate() where IdTask = @IdTask
  select @Id_Mail = Id_Mail from MailTask where IdTask = @IdTask
  if not exists (select * from MailTask where Id_Mail = @Id_Mail and (Flags & 19) = 0)
    update Mail set Flags = Flags | 2 where IdMail = @Id_Mail
end
go
-- a failed attempt; after SMTP_MaxAttempt attempts the task and its mail are marked failed
create procedure TaskFailed @IdTask int as
begin
  declare @Id_Mail int, @MaxAttempt int
  select @MaxAttempt = Hodnota from Promenne where Nazev = 'SMTP_MaxAttempt'
  update MailTask set Attempt = Attempt + 1, LastAttempt = getdate() where IdTask = @IdTask
  update MailTask set Flags = Flags | 16 where IdTask = @IdTask and Attempt >= isnull(@MaxAttempt, 1)
  select @Id_Mail = Id_Mail from MailTask where IdTask = @IdTask and (Flags & 16) = 16
  if (@Id_Mail is not null)
    update Mail set Flags = Flags | 16 where IdMail = @Id_Mail
end
go
create procedure SaveAttachment @IdAttachment int, @Id_Mail int, @Type int, @FileName nvarchar(255), @CID varchar(255),
  @MediaType varchar(255), @Data varbinary(max), @Flags int as
begin
  if (@IdAttachment = 0)
  begin
    insert into MailAttachment (Id_Mail, Type, FileName, CID, MediaType, Data, Flags)
      values (@Id_Mail, @Type, @FileName, @CID, @MediaType, @Data, @Flags)
    return scope_identity()
  end
  update MailAttachment set Id_Mail = @Id_Mail, Type = @Type, FileName = @FileName, CID = @CID, MediaType = @MediaType,
    Data = @Data, Flags = @Flags where IdAttachment = @IdAttachment
  return @IdAttachment
end
go
create procedure GetAttachment @IdAttachment int as
  select IdAttachment, Id_Mail, Type, FileName, CID, MediaType, Data, Flags from MailAttachment where IdAttachment = @IdAttachment
go
create procedure GetIdAttachmentList @IdMail int as
  select IdAttachment from MailAttachment where Id_Mail = @IdMail order by IdAttachment
go
-- a command for the APS server (here: 35, reload the SMTP settings)
create procedure InsertDatabaseControlCommand @ID_User int, @ID_Application int, @SystemID int, @ModuleID int, @CommandID int,
  @Param0 int, @Param1 int, @Param2 int, @Param3 int as
begin
  insert into DatabaseControlCommands (SystemID, ModuleID, CommandID, Param0) values (@SystemID, @ModuleID, @CommandID, @Param0)
  return scope_identity()
end
go

-- ---------------------------------------------------------------- first rows
-- SMTP settings (MailerDatabase.GetSmtpServerSetting needs every one): sending off, a server on this machine

insert into Promenne (Nazev, Hodnota, Popis) values ('SMTP_Use', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('SMTP_Host', 0, '127.0.0.1')
insert into Promenne (Nazev, Hodnota, Popis) values ('SMTP_Username', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('SMTP_Password', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('SMTP_Port', 25, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('SMTP_SSL', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('SMTP_EmailSender', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('SMTP_EmailTest', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('SMTP_MaxAttempt', 3, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('SMTP_NextAttempt', 10, '')
go

-- the EHS contract mail templates (Soubor type 4, text resource), UTF-16 text as SelriVex.Mailing reads it;
-- each one's text is in the comment above it. Body placeholders: see SelriVex.Mailing.Mailing.
-- EHS contract created
insert into Soubor (Id_TypSouboru, Nazev, Pripona, Data, Priznaky) values (4, 'ehs-contract-created-subject', 'txt',
  0x450048005300200063006F006E007400720061006300740020006300720065006100740065006400, 0)
-- <html><body><p>A new contract was created.</p><p>Company: {0}<br>Contract: {1}<br>Places: {2}<br>Members: {3}<br>From: {6}<br>To: {4}<br>Responsible person: {5}</p></body></html>
insert into Soubor (Id_TypSouboru, Nazev, Pripona, Data, Priznaky) values (4, 'ehs-contract-created-body', 'html',
  0x3C00680074006D006C003E003C0062006F00640079003E003C0070003E00410020006E0065007700200063006F006E00740072006100630074002000770061007300200063007200650061007400650064002E003C002F0070003E003C0070003E0043006F006D00700061006E0079003A0020007B0030007D003C00620072003E0043006F006E00740072006100630074003A0020007B0031007D003C00620072003E0050006C0061006300650073003A0020007B0032007D003C00620072003E004D0065006D0062006500720073003A0020007B0033007D003C00620072003E00460072006F006D003A0020007B0036007D003C00620072003E0054006F003A0020007B0034007D003C00620072003E0052006500730070006F006E007300690062006C006500200070006500720073006F006E003A0020007B0035007D003C002F0070003E003C002F0062006F00640079003E003C002F00680074006D006C003E00, 0)
-- EHS contract starts
insert into Soubor (Id_TypSouboru, Nazev, Pripona, Data, Priznaky) values (4, 'ehs-contract-start-subject', 'txt',
  0x450048005300200063006F006E00740072006100630074002000730074006100720074007300, 0)
-- <html><body><p>The contract starts.</p><p>Company: {0}<br>Contract: {1}<br>Places: {2}<br>Members: {3}<br>To: {4}<br>Responsible person: {5}</p></body></html>
insert into Soubor (Id_TypSouboru, Nazev, Pripona, Data, Priznaky) values (4, 'ehs-contract-start-body', 'html',
  0x3C00680074006D006C003E003C0062006F00640079003E003C0070003E00540068006500200063006F006E007400720061006300740020007300740061007200740073002E003C002F0070003E003C0070003E0043006F006D00700061006E0079003A0020007B0030007D003C00620072003E0043006F006E00740072006100630074003A0020007B0031007D003C00620072003E0050006C0061006300650073003A0020007B0032007D003C00620072003E004D0065006D0062006500720073003A0020007B0033007D003C00620072003E0054006F003A0020007B0034007D003C00620072003E0052006500730070006F006E007300690062006C006500200070006500720073006F006E003A0020007B0035007D003C002F0070003E003C002F0062006F00640079003E003C002F00680074006D006C003E00, 0)
-- EHS contract ends soon
insert into Soubor (Id_TypSouboru, Nazev, Pripona, Data, Priznaky) values (4, 'ehs-contract-near-end-subject', 'txt',
  0x450048005300200063006F006E0074007200610063007400200065006E0064007300200073006F006F006E00, 0)
-- <html><body><p>The contract ends in {0} hours.</p><p>Company: {1}<br>Contract: {2}<br>Places: {3}<br>Members: {4}<br>To: {5}<br>Responsible person: {6}</p></body></html>
insert into Soubor (Id_TypSouboru, Nazev, Pripona, Data, Priznaky) values (4, 'ehs-contract-near-end-body', 'html',
  0x3C00680074006D006C003E003C0062006F00640079003E003C0070003E00540068006500200063006F006E0074007200610063007400200065006E0064007300200069006E0020007B0030007D00200068006F007500720073002E003C002F0070003E003C0070003E0043006F006D00700061006E0079003A0020007B0031007D003C00620072003E0043006F006E00740072006100630074003A0020007B0032007D003C00620072003E0050006C0061006300650073003A0020007B0033007D003C00620072003E004D0065006D0062006500720073003A0020007B0034007D003C00620072003E0054006F003A0020007B0035007D003C00620072003E0052006500730070006F006E007300690062006C006500200070006500720073006F006E003A0020007B0036007D003C002F0070003E003C002F0062006F00640079003E003C002F00680074006D006C003E00, 0)
-- EHS contract ended
insert into Soubor (Id_TypSouboru, Nazev, Pripona, Data, Priznaky) values (4, 'ehs-contract-end-subject', 'txt',
  0x450048005300200063006F006E0074007200610063007400200065006E00640065006400, 0)
-- <html><body><p>The contract has ended.</p><p>Company: {0}<br>Contract: {1}<br>Places: {2}<br>Members without a card: {3}<br>Members with a card: {4}<br>Responsible person: {5}</p></body></html>
insert into Soubor (Id_TypSouboru, Nazev, Pripona, Data, Priznaky) values (4, 'ehs-contract-end-body', 'html',
  0x3C00680074006D006C003E003C0062006F00640079003E003C0070003E00540068006500200063006F006E00740072006100630074002000680061007300200065006E006400650064002E003C002F0070003E003C0070003E0043006F006D00700061006E0079003A0020007B0030007D003C00620072003E0043006F006E00740072006100630074003A0020007B0031007D003C00620072003E0050006C0061006300650073003A0020007B0032007D003C00620072003E004D0065006D006200650072007300200077006900740068006F007500740020006100200063006100720064003A0020007B0033007D003C00620072003E004D0065006D0062006500720073002000770069007400680020006100200063006100720064003A0020007B0034007D003C00620072003E0052006500730070006F006E007300690062006C006500200070006500720073006F006E003A0020007B0035007D003C002F0070003E003C002F0062006F00640079003E003C002F00680074006D006C003E00, 0)
-- EHS contract expired
insert into Soubor (Id_TypSouboru, Nazev, Pripona, Data, Priznaky) values (4, 'ehs-contract-expired-subject', 'txt',
  0x450048005300200063006F006E007400720061006300740020006500780070006900720065006400, 0)
-- <html><body><p>The contract has expired.</p><p>Company: {0}<br>Contract: {1}<br>Places: {2}<br>Members without a card: {3}<br>Members with a card: {4}<br>Responsible person: {5}</p></body></html>
insert into Soubor (Id_TypSouboru, Nazev, Pripona, Data, Priznaky) values (4, 'ehs-contract-expired-body', 'html',
  0x3C00680074006D006C003E003C0062006F00640079003E003C0070003E00540068006500200063006F006E00740072006100630074002000680061007300200065007800700069007200650064002E003C002F0070003E003C0070003E0043006F006D00700061006E0079003A0020007B0030007D003C00620072003E0043006F006E00740072006100630074003A0020007B0031007D003C00620072003E0050006C0061006300650073003A0020007B0032007D003C00620072003E004D0065006D006200650072007300200077006900740068006F007500740020006100200063006100720064003A0020007B0033007D003C00620072003E004D0065006D0062006500720073002000770069007400680020006100200063006100720064003A0020007B0034007D003C00620072003E0052006500730070006F006E007300690062006C006500200070006500720073006F006E003A0020007B0035007D003C002F0070003E003C002F0062006F00640079003E003C002F00680074006D006C003E00, 0)
go
