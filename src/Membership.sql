-- Table of Mono's System.Web.Security.SqliteMembershipProvider, which does not create it.
CREATE TABLE Users (
    pId Char(36) NOT NULL PRIMARY KEY,
    Username Text NOT NULL,
    ApplicationName Text NOT NULL,
    Email Text,
    Comment Text,
    Password Text NOT NULL,
    PasswordQuestion Text,
    PasswordAnswer Text,
    IsApproved Boolean,
    LastActivityDate DateTime,
    LastLoginDate DateTime,
    LastPasswordChangedDate DateTime,
    CreationDate DateTime,
    IsLockedOut Boolean,
    LastLockedOutDate DateTime,
    FailedPasswordAttemptCount Integer,
    FailedPasswordAttemptWindowStart DateTime,
    FailedPasswordAnswerAttemptCount Integer,
    FailedPasswordAnswerAttemptWindowStart DateTime,
    UNIQUE (Username, ApplicationName)
);
