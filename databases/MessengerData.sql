-- The MessengerData database (SQLite dialect): the messages and sp_SearchData, which returns the
-- messages whose text contains the search term.
CREATE TABLE Messages (
	MessageID INTEGER PRIMARY KEY,
	MessageDate DATETIME NOT NULL,
	FromName TEXT NOT NULL,
	MessageText TEXT NOT NULL
);

INSERT INTO Messages (MessageDate, FromName, MessageText) VALUES
	('2004-03-01 09:15:00', 'Anna Berg', 'The project kickoff is moved to Thursday.'),
	('2004-03-01 10:02:00', 'Tom Hale', 'Can you send me the project plan before lunch?'),
	('2004-03-02 14:30:00', 'Anna Berg', 'Budget figures for the project are in the shared folder.'),
	('2004-03-03 08:45:00', 'Maria Lopez', 'Lunch at noon? The new place on Main Street.'),
	('2004-03-03 16:20:00', 'Tom Hale', 'Project review notes attached, please comment.'),
	('2004-03-04 11:05:00', 'Lee Chan', 'The server upgrade finished without problems.'),
	('2004-03-05 09:40:00', 'Maria Lopez', 'Who owns the testing part of the project?'),
	('2004-03-08 13:10:00', 'Lee Chan', 'Project status: two tasks late, the rest on time.'),
	('2004-03-09 15:55:00', 'Anna Berg', 'Thanks everyone, the project milestone is met.'),
	('2004-03-10 12:00:00', 'Tom Hale', 'Reminder: timesheets are due on Friday.');

CREATE PROCEDURE sp_SearchData @SearchTerm nvarchar(50) AS
	SELECT MessageDate, FromName, MessageText FROM Messages
	WHERE MessageText LIKE '%' || @SearchTerm || '%'
	ORDER BY MessageDate;
