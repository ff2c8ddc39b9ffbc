/*
 * Builds and queues notification mails for contract events. Each EHSMail_ method opens its own
 * MLDatabase, loads a subject and a body template from text-resource files by name, and fills the
 * body's numbered placeholders with HTML-encoded contract details. It then saves the Mail and one
 * Task per recipient through MailerDatabase, and writes the new mail id back onto the contract.
 * Created and Starting mail the persons linked to the contract's places; NearEnd, End and Expired
 * mail the responsible person, with End and Expired also mailing attendance-workplace persons.
 * EHS_CheckContractExpiration flags overdue contracts, calls EHSMail_ContractExpired for each and
 * records an Expired status.
 */
namespace SelriVex.Mailing
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Text;
    using Mailer.Core;
    using Mailer.Database;
    using VallaFen.Core;

    public static class Mailing
    {
        /// <summary>
        /// For each place id of the contract, appends the ids of the persons linked to that place.
        /// Nothing is deduplicated, so a person linked to two places appears twice and gets two
        /// tasks. An empty result makes the Created and Starting methods return without saving
        /// anything.
        /// </summary>
        private static List<int> EHSMail_ContractPersonIds(MLDatabase database, int contractId)
        {
            List<int> list = new List<int>();
            foreach (var id in database.EHSMistoGetIdList_idNavsteva(contractId))
            {
                list.AddRange(database.IDOsobaGetIdList_idMisto(id));
            }

            return list;
        }

        /// <summary>
        /// Mails the persons at the contract's places using the ehs-contract-created templates,
        /// then records the mail in Id_MailCreated. When no user id is given, it falls back to
        /// ReadPromennaValue("APILogPersonId", 1), cast to int, and uses that value as the editor
        /// when the contract is saved.
        /// </summary>
        public static void EHSMail_ContractCreated(string connectionString, int contractId, int? loggedInUserId)
        {
            var data = new MLDatabase(connectionString);
            if (!loggedInUserId.HasValue)
            {
                loggedInUserId = (int) data.ReadPromennaValue("APILogPersonId", 1);
            }

            data.Open();
            var personIds = EHSMail_ContractPersonIds(data, contractId);

            // With no recipients, no mail is built and the contract is not saved, so
            // Id_MailCreated keeps its previous value.
            if (personIds.Count > 0)
            {
                try
                {
                    var mail = new Mail();

                    var resource = data.GetFiles(IDFile.FileTypes.TextResource, false);
                    // Find returns null when no text resource has this exact name; reading .Id
                    // then throws before anything is saved.
                    var idFile = resource.Find(x => x.Name == "ehs-contract-created-subject").Id;
                    var fileSubject = data.GetFile(idFile);

                    // Templates are stored as UTF-16 little-endian bytes, and the body is written
                    // back in the same encoding further down.
                    mail.Subject = Encoding.Unicode.GetString(fileSubject.Data);

                    idFile = resource.Find(x => x.Name == "ehs-contract-created-body").Id;
                    var fileBody = data.GetFile(idFile);

                    var body = Encoding.Unicode.GetString(fileBody.Data);

                    var contract = data.EHSContractLoad(contractId);
                    var idFolder = data.LoadIDStromItem(contract.Id_Folder);
                    // A blank CompanyName on the folder item falls back to the item's Name.
                    var companyName = string.IsNullOrWhiteSpace(idFolder.CompanyName) ? idFolder.Name : idFolder.CompanyName;
                    var members = string.Empty;
                    var responsiblePerson = string.Empty;

                    // Without a responsible person, placeholder {5} is filled with an empty
                    // string.
                    if (contract.Id_ResponsiblePerson > 0)
                    {
                        responsiblePerson = data.GetIDPerson(contract.Id_ResponsiblePerson, false, false, false).ToString();
                    }

                    var places = string.Empty;

                    var placeIds = data.EHSMistoGetIdList_idNavsteva(contractId);
                    if (placeIds.Count > 0)
                    {
                        foreach (var id in placeIds)
                        {
                            // Names are joined with a trailing separator that is trimmed below.
                            // For example, places A and B build "A, B, ", and Substring drops the
                            // last two characters to give "A, B".
                            places = places + data.EHSPlaceLoad(id).Name + ", ";
                        }

                        places = places.Substring(0, places.Length - 2);
                    }

                    // With no place records, the free-text contract.Place is used alone. Otherwise
                    // a non-blank Place is appended in parentheses, so "A, B" plus "Hall 3" gives
                    // "A, B (Hall 3)".
                    if (string.IsNullOrEmpty(places))
                    {
                        places = contract.Place;
                    }
                    else if (!string.IsNullOrWhiteSpace(contract.Place))
                    {
                        places = places + " (" + contract.Place + ")";
                    }

                    // Each member person is added through string concatenation, so its ToString
                    // decides how the name appears.
                    foreach (var relationship in data.EHSContractMemberGetIdList_idContract(false, contractId))
                    {
                        var person = data.GetIDPerson(relationship.IdRight, false, false, false);
                        members = members + person + ", ";
                    }

                    if (!string.IsNullOrWhiteSpace(members))
                    {
                        // The trailing ", " is removed only when a member was added. With no
                        // members, {3} stays empty here, whereas End and Expired print "---".
                        members = members.Remove(members.Length - 2, 2);
                    }

                    try
                    {
                        // The placeholders are {0} company, {1} contract name, {2} places, {3}
                        // members, {4} end date, {5} responsible person and {6} start date. The
                        // text values are HTML-encoded because the mail is sent as HTML. The dates
                        // use the invariant culture with the "yyyy/MM/dd" pattern, so the output
                        // does not depend on the server locale.
                        body = string.Format(body,
                            WebUtility.HtmlEncode(companyName),
                            WebUtility.HtmlEncode(contract.Name),
                            WebUtility.HtmlEncode(places),
                            WebUtility.HtmlEncode(members),
                            contract.To.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
                            WebUtility.HtmlEncode(responsiblePerson),
                            contract.From.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
                    }
                    catch
                    {
                        // Any Format error, such as an index above 6 or a single literal brace in
                        // the HTML, is replaced by this message naming the resource. Literal
                        // braces in the template must therefore be doubled.
                        throw new Exception(
                            "Invalid format of body formatting string (resource ehs-contract-created-body)!");
                    }

                    // Body is stored as UTF-16 bytes, matching the encoding used to read the
                    // template.
                    mail.Body = Encoding.Unicode.GetBytes(body);
                    mail.Format = (int) Format.HTML;
                    mail.Priority = Priority.F;
                    mail.Sender = (string) data.ReadPromennaDescription("SMTP_EmailSender", string.Empty);

                    // The mail is saved before any task is built, because each task and the
                    // contract read mail.IdMail after this call.
                    MailerDatabase.SaveMail(data.ConnectionString, mail);

                    // One task is saved per entry in personIds, so duplicate ids produce duplicate
                    // tasks for the same mail.
                    foreach (var personId in personIds)
                    {
                        var task = new Task {Id_Mail = mail.IdMail, Id_Person = personId};
                        MailerDatabase.SaveTask(data.ConnectionString, task);
                    }

                    // The contract is saved again with the link to the new mail, attributed to
                    // loggedInUserId.
                    contract.Id_MailCreated = mail.IdMail;
                    data.EHSContractSave(contract, loggedInUserId.Value);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Same flow as EHSMail_ContractCreated, but it uses the ehs-contract-start templates, has
        /// no start-date placeholder, and records the mail in Id_MailStarted.
        /// </summary>
        public static void EHSMail_ContractStarting(string connectionString, int contractId, int? loggedInUserId)
        {
            var data = new MLDatabase(connectionString);
            if (!loggedInUserId.HasValue)
            {
                loggedInUserId = (int)data.ReadPromennaValue("APILogPersonId", 1);
            }

            data.Open();
            var personIds = EHSMail_ContractPersonIds(data, contractId);

            // As in the created mail, an empty recipient list means nothing is built or saved.
            if (personIds.Count > 0)
            {
                try
                {
                    var mail = new Mail();

                    var resource = data.GetFiles(IDFile.FileTypes.TextResource, false);
                    // The resource names here must match the stored text resources exactly, or
                    // Find yields null and the call throws.
                    var idFile = resource.Find(x => x.Name == "ehs-contract-start-subject").Id;
                    var fileSubject = data.GetFile(idFile);

                    mail.Subject = Encoding.Unicode.GetString(fileSubject.Data);

                    idFile = resource.Find(x => x.Name == "ehs-contract-start-body").Id;
                    var fileBody = data.GetFile(idFile);

                    var body = Encoding.Unicode.GetString(fileBody.Data);

                    var contract = data.EHSContractLoad(contractId);
                    var idFolder = data.LoadIDStromItem(contract.Id_Folder);
                    var companyName = string.IsNullOrWhiteSpace(idFolder.CompanyName) ? idFolder.Name : idFolder.CompanyName;
                    var members = string.Empty;
                    var responsiblePerson = string.Empty;

                    if (contract.Id_ResponsiblePerson > 0)
                    {
                        responsiblePerson = data.GetIDPerson(contract.Id_ResponsiblePerson, false, false, false).ToString();
                    }

                    var places = string.Empty;

                    var placeIds = data.EHSMistoGetIdList_idNavsteva(contractId);
                    if (placeIds.Count > 0)
                    {
                        foreach (var id in placeIds)
                        {
                            places = places + data.EHSPlaceLoad(id).Name + ", ";
                        }

                        places = places.Substring(0, places.Length - 2);
                    }

                    // Same place rule as the created mail: fall back to contract.Place, or append
                    // it in parentheses.
                    if (string.IsNullOrEmpty(places))
                    {
                        places = contract.Place;
                    }
                    else if (!string.IsNullOrWhiteSpace(contract.Place))
                    {
                        places = places + " (" + contract.Place + ")";
                    }

                    foreach (var relationship in data.EHSContractMemberGetIdList_idContract(false, contractId))
                    {
                        var person = data.GetIDPerson(relationship.IdRight, false, false, false);
                        members = members + person + ", ";
                    }

                    if (!string.IsNullOrWhiteSpace(members))
                    {
                        members = members.Remove(members.Length - 2, 2);
                    }

                    try
                    {
                        // The placeholders are {0} company, {1} name, {2} places, {3} members, {4}
                        // end date and {5} responsible person. Unlike the created mail there is no
                        // {6}, so a template using it makes Format throw.
                        body = string.Format(body,
                            WebUtility.HtmlEncode(companyName),
                            WebUtility.HtmlEncode(contract.Name),
                            WebUtility.HtmlEncode(places),
                            WebUtility.HtmlEncode(members),
                            contract.To.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
                            WebUtility.HtmlEncode(responsiblePerson));
                    }
                    catch
                    {
                        throw new Exception(
                            "Invalid format of body formatting string (resource ehs-contract-start-body)!");
                    }

                    mail.Body = Encoding.Unicode.GetBytes(body);
                    mail.Format = (int)Format.HTML;
                    mail.Priority = Priority.F;
                    mail.Sender = (string)data.ReadPromennaDescription("SMTP_EmailSender", string.Empty);

                    MailerDatabase.SaveMail(data.ConnectionString, mail);

                    foreach (var personId in personIds)
                    {
                        var task = new Task { Id_Mail = mail.IdMail, Id_Person = personId };
                        MailerDatabase.SaveTask(data.ConnectionString, task);
                    }

                    // The start mail is stored in its own field, separately from Id_MailCreated.
                    contract.Id_MailStarted = mail.IdMail;
                    data.EHSContractSave(contract, loggedInUserId.Value);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Schedules one mail to the responsible person, timed before the contract ends, and
        /// replaces a previously scheduled near-end mail that has not been sent yet. Nothing
        /// happens when the contract has no responsible person.
        /// </summary>
        public static void EHSMail_ContractNearEnd(string connectionString, int contractId, int? loggedInUserId)
        {
            var data = new MLDatabase(connectionString);
            if (!loggedInUserId.HasValue)
            {
                loggedInUserId = (int)data.ReadPromennaValue("APILogPersonId", 1);
            }

            data.Open();
            var contract = data.EHSContractLoad(contractId);
            // EHSNearEndAnnounce gives the lead time in hours, with 36 passed as the second
            // argument; its value decides DateTimeSendAt below.
            var announceHours = (int) data.ReadPromennaValue("EHSNearEndAnnounce", 36);

            if (contract.Id_ResponsiblePerson > 0)
            {
                try
                {
                    var mail = new Mail();
                    // Captured once, so the hours-left figure in the body is computed against a
                    // single instant.
                    var timeNow = DateTime.Now;

                    var resource = data.GetFiles(IDFile.FileTypes.TextResource, false);
                    var idFile = resource.Find(x => x.Name == "ehs-contract-near-end-subject").Id;
                    var fileSubject = data.GetFile(idFile);

                    mail.Subject = Encoding.Unicode.GetString(fileSubject.Data);

                    idFile = resource.Find(x => x.Name == "ehs-contract-near-end-body").Id;
                    var fileBody = data.GetFile(idFile);

                    var body = Encoding.Unicode.GetString(fileBody.Data);

                    var idFolder = data.LoadIDStromItem(contract.Id_Folder);
                    var companyName = string.IsNullOrWhiteSpace(idFolder.CompanyName) ? idFolder.Name : idFolder.CompanyName;
                    var members = string.Empty;
                    var responsiblePerson = string.Empty;

                    if (contract.Id_ResponsiblePerson > 0)
                    {
                        responsiblePerson = data.GetIDPerson(contract.Id_ResponsiblePerson, false, false, false).ToString();
                    }

                    var places = string.Empty;

                    var placeIds = data.EHSMistoGetIdList_idNavsteva(contractId);
                    if (placeIds.Count > 0)
                    {
                        foreach (var id in placeIds)
                        {
                            places = places + data.EHSPlaceLoad(id).Name + ", ";
                        }

                        places = places.Substring(0, places.Length - 2);
                    }

                    if (string.IsNullOrEmpty(places))
                    {
                        places = contract.Place;
                    }
                    else if (!string.IsNullOrWhiteSpace(contract.Place))
                    {
                        places = places + " (" + contract.Place + ")";
                    }

                    foreach (var relationship in data.EHSContractMemberGetIdList_idContract(false, contractId))
                    {
                        var person = data.GetIDPerson(relationship.IdRight, false, false, false);
                        members = members + person + ", ";
                    }

                    if (!string.IsNullOrWhiteSpace(members))
                    {
                        members = members.Remove(members.Length - 2, 2);
                    }

                    try
                    {
                        // Placeholder {0} is the whole number of hours from now until contract.To,
                        // rounded down. For example, 50.5 hours gives 50, and an end 2.5 hours in
                        // the past gives -3. Because of this, the remaining values shift by one:
                        // {1} company, {2} name, {3} places, {4} members, {5} end date, {6}
                        // responsible.
                        body = string.Format(body,
                            Math.Floor((contract.To - timeNow).TotalHours),
                            WebUtility.HtmlEncode(companyName),
                            WebUtility.HtmlEncode(contract.Name),
                            WebUtility.HtmlEncode(places),
                            WebUtility.HtmlEncode(members),
                            contract.To.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
                            WebUtility.HtmlEncode(responsiblePerson));
                    }
                    catch
                    {
                        throw new Exception(
                            "Invalid format of body formatting string (resource ehs-contract-near-end-body)!");
                    }

                    mail.Body = Encoding.Unicode.GetBytes(body);
                    mail.Format = (int)Format.HTML;
                    mail.Priority = Priority.F;
                    mail.Sender = (string)data.ReadPromennaDescription("SMTP_EmailSender", string.Empty);
                    // The mail is scheduled announceHours before the end. With the 36 passed
                    // above, that is contract.To minus 36 hours.
                    mail.DateTimeSendAt = contract.To.AddHours(-announceHours);

                    MailerDatabase.SaveMail(data.ConnectionString, mail);

                    // The mail previously linked in Id_MailNearEnd is looked up only after the new
                    // one is saved. If it exists and has not been sent, it is flagged Deleted and
                    // saved back; one already sent is left alone.
                    var oldMail = MailerDatabase.GetMail(data.ConnectionString, contract.Id_MailNearEnd);
                    if ((oldMail != null) && !oldMail.Sent)
                    {
                        oldMail.Deleted = true;
                        MailerDatabase.SaveMail(data.ConnectionString, oldMail);
                    }

                    // The only recipient of this mail is the responsible person.
                    var task = new Task { Id_Mail = mail.IdMail, Id_Person = contract.Id_ResponsiblePerson };
                    MailerDatabase.SaveTask(data.ConnectionString, task);

                    // The contract now points at the new near-end mail, so the next call replaces
                    // this one.
                    contract.Id_MailNearEnd = mail.IdMail;
                    data.EHSContractSave(contract, loggedInUserId.Value);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds the end-of-contract mail for the responsible person and the persons of the
        /// attendance workplaces linked to the contract. Members are split by whether they hold an
        /// ID card, and an unsent near-end mail is flagged Deleted. Nothing happens without a
        /// responsible person.
        /// </summary>
        public static void EHSMail_ContractEnd(string connectionString, int contractId, int? loggedInUserId)
        {
            var data = new MLDatabase(connectionString);
            if (!loggedInUserId.HasValue)
            {
                loggedInUserId = (int)data.ReadPromennaValue("APILogPersonId", 1);
            }

            data.Open();
            var contract = data.EHSContractLoad(contractId);

            if (contract.Id_ResponsiblePerson > 0)
            {
                try
                {
                    var mail = new Mail();
                    // The full ID card collection is loaded once and searched for each member
                    // below.
                    var idCards = data.LoadIDCardCollection(false);

                    var resource = data.GetFiles(IDFile.FileTypes.TextResource, false);
                    var idFile = resource.Find(x => x.Name == "ehs-contract-end-subject").Id;
                    var fileSubject = data.GetFile(idFile);

                    mail.Subject = Encoding.Unicode.GetString(fileSubject.Data);

                    idFile = resource.Find(x => x.Name == "ehs-contract-end-body").Id;
                    var fileBody = data.GetFile(idFile);

                    var body = Encoding.Unicode.GetString(fileBody.Data);

                    var idFolder = data.LoadIDStromItem(contract.Id_Folder);
                    var companyName = string.IsNullOrWhiteSpace(idFolder.CompanyName) ? idFolder.Name : idFolder.CompanyName;
                    var members = string.Empty;
                    var membersCard = string.Empty;
                    var responsiblePerson = string.Empty;

                    if (contract.Id_ResponsiblePerson > 0)
                    {
                        responsiblePerson = data.GetIDPerson(contract.Id_ResponsiblePerson, false, false, false).ToString();
                    }

                    var places = string.Empty;

                    var placeIds = data.EHSMistoGetIdList_idNavsteva(contractId);
                    if (placeIds.Count > 0)
                    {
                        foreach (var id in placeIds)
                        {
                            places = places + data.EHSPlaceLoad(id).Name + ", ";
                        }

                        places = places.Substring(0, places.Length - 2);
                    }

                    if (string.IsNullOrEmpty(places))
                    {
                        places = contract.Place;
                    }
                    else if (!string.IsNullOrWhiteSpace(contract.Place))
                    {
                        places = places + " (" + contract.Place + ")";
                    }

                    foreach (var relationship in data.EHSContractMemberGetIdList_idContract(false, contractId))
                    {
                        var person = data.GetIDPerson(relationship.IdRight, false, false, false);
                        // A member with no ID card referring to their person id goes to members; a
                        // member with at least one card goes to membersCard.
                        if (idCards.Where(x => x.IDPerson == person.Id).ToList().Count == 0)
                        {
                            members = members + person + ", ";
                        }
                        else
                        {
                            membersCard = membersCard + person + ", ";
                        }
                    }

                    // An empty list is shown as "---" rather than as a blank placeholder.
                    if (!string.IsNullOrWhiteSpace(members))
                    {
                        members = members.Remove(members.Length - 2, 2);
                    }
                    else
                    {
                        members = "---";
                    }

                    if (!string.IsNullOrWhiteSpace(membersCard))
                    {
                        membersCard = membersCard.Remove(membersCard.Length - 2, 2);
                    }
                    else
                    {
                        membersCard = "---";
                    }

                    try
                    {
                        // The placeholders are {0} company, {1} name, {2} places, {3} members
                        // without a card, {4} members with a card and {5} responsible person. No
                        // dates are passed, so a template using {6} makes Format throw.
                        body = string.Format(body,
                            WebUtility.HtmlEncode(companyName),
                            WebUtility.HtmlEncode(contract.Name),
                            WebUtility.HtmlEncode(places),
                            WebUtility.HtmlEncode(members),
                            WebUtility.HtmlEncode(membersCard),
                            WebUtility.HtmlEncode(responsiblePerson));
                    }
                    catch
                    {
                        throw new Exception(
                            "Invalid format of body formatting string (resource ehs-contract-end-body)!");
                    }

                    mail.Body = Encoding.Unicode.GetBytes(body);
                    mail.Format = (int)Format.HTML;
                    mail.Priority = Priority.F;
                    mail.Sender = (string)data.ReadPromennaDescription("SMTP_EmailSender", string.Empty);

                    MailerDatabase.SaveMail(data.ConnectionString, mail);

                    // The responsible person gets the first task; the task variable is then reused
                    // for each workplace person.
                    var task = new Task { Id_Mail = mail.IdMail, Id_Person = contract.Id_ResponsiblePerson };
                    MailerDatabase.SaveTask(data.ConnectionString, task);

                    // Each attendance workplace linked to the contract adds one task per person in
                    // its Id_PersonList. A person who is also the responsible person, or who sits
                    // in two workplaces, receives more than one task.
                    foreach (var relationship in data.IDAttendantWorkplace_EHSContractLoad_Workplace(contractId))
                    {
                        foreach (var link in data.LoadIDAttendanceWorkplace(relationship.IdRight, true).Id_PersonList)
                        {
                            task = new Task { Id_Mail = mail.IdMail, Id_Person = link.Id };
                            MailerDatabase.SaveTask(data.ConnectionString, task);
                        }
                    }

                    // Once the end mail is queued, a near-end mail that is still unsent is flagged
                    // Deleted.
                    var oldMail = MailerDatabase.GetMail(data.ConnectionString, contract.Id_MailNearEnd);
                    if ((oldMail != null) && !oldMail.Sent)
                    {
                        oldMail.Deleted = true;
                        MailerDatabase.SaveMail(data.ConnectionString, oldMail);
                    }

                    // The end mail is recorded in Id_MailEnded, and the contract is saved under
                    // loggedInUserId.
                    contract.Id_MailEnded = mail.IdMail;
                    data.EHSContractSave(contract, loggedInUserId.Value);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Same recipients, member split and near-end cleanup as EHSMail_ContractEnd, but it uses
        /// the ehs-contract-expired templates and records the mail in Id_MailExpired.
        /// EHS_CheckContractExpiration calls it after it has already saved Expired on the contract.
        /// </summary>
        public static void EHSMail_ContractExpired(string connectionString, int contractId, int? loggedInUserId)
        {
            var data = new MLDatabase(connectionString);
            if (!loggedInUserId.HasValue)
            {
                loggedInUserId = (int)data.ReadPromennaValue("APILogPersonId", 1);
            }

            data.Open();
            // The contract is reloaded from the database here, so the Expired flag saved by the
            // caller before this call is kept when the contract is saved again below.
            var contract = data.EHSContractLoad(contractId);

            if (contract.Id_ResponsiblePerson > 0)
            {
                try
                {
                    var mail = new Mail();
                    var idCards = data.LoadIDCardCollection(false);

                    var resource = data.GetFiles(IDFile.FileTypes.TextResource, false);
                    var idFile = resource.Find(x => x.Name == "ehs-contract-expired-subject").Id;
                    var fileSubject = data.GetFile(idFile);

                    mail.Subject = Encoding.Unicode.GetString(fileSubject.Data);

                    idFile = resource.Find(x => x.Name == "ehs-contract-expired-body").Id;
                    var fileBody = data.GetFile(idFile);

                    var body = Encoding.Unicode.GetString(fileBody.Data);

                    var idFolder = data.LoadIDStromItem(contract.Id_Folder);
                    var companyName = string.IsNullOrWhiteSpace(idFolder.CompanyName) ? idFolder.Name : idFolder.CompanyName;
                    var members = string.Empty;
                    var membersCard = string.Empty;
                    var responsiblePerson = string.Empty;

                    if (contract.Id_ResponsiblePerson > 0)
                    {
                        responsiblePerson = data.GetIDPerson(contract.Id_ResponsiblePerson, false, false, false).ToString();
                    }

                    var places = string.Empty;

                    var placeIds = data.EHSMistoGetIdList_idNavsteva(contractId);
                    if (placeIds.Count > 0)
                    {
                        foreach (var id in placeIds)
                        {
                            places = places + data.EHSPlaceLoad(id).Name + ", ";
                        }

                        places = places.Substring(0, places.Length - 2);
                    }

                    if (string.IsNullOrEmpty(places))
                    {
                        places = contract.Place;
                    }
                    else if (!string.IsNullOrWhiteSpace(contract.Place))
                    {
                        places = places + " (" + contract.Place + ")";
                    }

                    foreach (var relationship in data.EHSContractMemberGetIdList_idContract(false, contractId))
                    {
                        var person = data.GetIDPerson(relationship.IdRight, false, false, false);
                        // Card lookup: a person with no matching IDPerson entry is listed under
                        // members, otherwise under membersCard.
                        if (idCards.Where(x => x.IDPerson == person.Id).ToList().Count == 0)
                        {
                            members = members + person + ", ";
                        }
                        else
                        {
                            membersCard = membersCard + person + ", ";
                        }
                    }

                    // Both lists fall back to "---" when empty, the same way as in the end mail.
                    if (!string.IsNullOrWhiteSpace(members))
                    {
                        members = members.Remove(members.Length - 2, 2);
                    }
                    else
                    {
                        members = "---";
                    }

                    if (!string.IsNullOrWhiteSpace(membersCard))
                    {
                        membersCard = membersCard.Remove(membersCard.Length - 2, 2);
                    }
                    else
                    {
                        membersCard = "---";
                    }

                    try
                    {
                        // Uses the same placeholder layout as the end mail, {0} to {5}, with no
                        // dates.
                        body = string.Format(body,
                            WebUtility.HtmlEncode(companyName),
                            WebUtility.HtmlEncode(contract.Name),
                            WebUtility.HtmlEncode(places),
                            WebUtility.HtmlEncode(members),
                            WebUtility.HtmlEncode(membersCard),
                            WebUtility.HtmlEncode(responsiblePerson));
                    }
                    catch
                    {
                        throw new Exception(
                            "Invalid format of body formatting string (ehs-contract-expired-body)!");
                    }

                    mail.Body = Encoding.Unicode.GetBytes(body);
                    mail.Format = (int)Format.HTML;
                    mail.Priority = Priority.F;
                    mail.Sender = (string)data.ReadPromennaDescription("SMTP_EmailSender", string.Empty);

                    MailerDatabase.SaveMail(data.ConnectionString, mail);

                    var task = new Task { Id_Mail = mail.IdMail, Id_Person = contract.Id_ResponsiblePerson };
                    MailerDatabase.SaveTask(data.ConnectionString, task);

                    // Workplace persons are added as extra recipients after the responsible
                    // person.
                    foreach (var relationship in data.IDAttendantWorkplace_EHSContractLoad_Workplace(contractId))
                    {
                        foreach (var link in data.LoadIDAttendanceWorkplace(relationship.IdRight, true).Id_PersonList)
                        {
                            task = new Task { Id_Mail = mail.IdMail, Id_Person = link.Id };
                            MailerDatabase.SaveTask(data.ConnectionString, task);
                        }
                    }

                    // Any near-end mail still waiting to be sent is flagged Deleted.
                    var oldMail = MailerDatabase.GetMail(data.ConnectionString, contract.Id_MailNearEnd);
                    if ((oldMail != null) && !oldMail.Sent)
                    {
                        oldMail.Deleted = true;
                        MailerDatabase.SaveMail(data.ConnectionString, oldMail);
                    }

                    // The expired mail id is saved together with the contract, which still carries
                    // the Expired flag set by the caller.
                    contract.Id_MailExpired = mail.IdMail;
                    data.EHSContractSave(contract, loggedInUserId.Value);
                }
                catch
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// Flags every listed contract whose end time has passed and that is neither closed nor
        /// already expired. For each one it mails the expiration notice and stores an Expired
        /// status, and it returns a text report built from the per-contract lines.
        /// </summary>
        public static string EHS_CheckContractExpiration(string connectionString, int? loggedInUserId)
        {
            var result = $"Contract expiration method: ";

            var data = new MLDatabase(connectionString);
            if (!loggedInUserId.HasValue)
            {
                // The fallback user is resolved before the database is opened, as in the mail
                // methods.
                loggedInUserId = (int)data.ReadPromennaValue("APILogPersonId", 1);
            }

            data.Open();
            // On a database older than _EHSminDatabaseVersionPlaceExtension, it returns only the
            // prefix and the version message, without loading or changing any contract.
            if (data.Version < MLDatabase._EHSminDatabaseVersionPlaceExtension)
            {
                return result + $"Insufficient DB version (current={data.Version},required={MLDatabase._EHSminDatabaseVersionPlaceExtension})";
            }

            var contracts = new List<EHSContract>();
            // All contracts returned by EHSContractGetIdList are fully loaded before any is
            // checked.
            foreach (var id in data.EHSContractGetIdList(false, true, loggedInUserId.Value))
            {
                contracts.Add(data.EHSContractLoad(id));
            }

            var counter = 0;
            if (contracts.Count > 0)
            {
                // One timestamp is used for every comparison, so all contracts in a run are judged
                // against the same instant.
                var timeNow = DateTime.Now;

                foreach (var contract in contracts)
                {
                    // Only contracts that are neither Closed nor already Expired and whose To is
                    // earlier than timeNow qualify. This means a second run does not pick up the
                    // same contract again.
                    if (!contract.Closed && !contract.Expired && contract.To < timeNow)
                    {
                        // The flag is saved before the mail call, because EHSMail_ContractExpired
                        // reloads the contract from the database and saves it again.
                        contract.Expired = true;
                        data.EHSContractSave(contract, loggedInUserId.Value);
                        result += $"Contract Id: {contract.Id}; Name: {contract.Name}; expired.\r\n";
                        // Without a responsible person this call sends nothing, but the status
                        // below is still recorded. If it throws, the loop stops: this contract
                        // keeps Expired without a status record, and later contracts are not
                        // checked.
                        EHSMail_ContractExpired(connectionString, contract.Id, loggedInUserId);

                        // The status is stamped with DateTime.Now at this point rather than
                        // timeNow, and is attributed to loggedInUserId.
                        var status = new EHSContractStatus();
                        {
                            status.DateTime = DateTime.Now;
                            status.Description = string.Empty;
                            status.Id_EHSContract = contract.Id;
                            status.Id_Person = loggedInUserId.Value;
                            status.EHSStatus = EHSStatuses.Expired;
                        }

                        data.EHSContractStatusSave(status, loggedInUserId.Value);
                        counter++;
                    }
                }
            }

            // The "no expiring contracts" line is added only when no contract was flagged in this
            // run.
            if (counter==0)
            {
                result += "There are no expiring contracts.";
            }

            return result;
        }
    }
}
