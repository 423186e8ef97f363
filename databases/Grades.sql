-- The Grades database (SQLite dialect): students, professors, courses and the grades a professor
-- gave a student in a course.
CREATE TABLE tbl_Student (Student_ID INTEGER PRIMARY KEY, Student_Name TEXT NOT NULL);
CREATE TABLE tbl_Professor (Professor_ID INTEGER PRIMARY KEY);
CREATE TABLE tbl_Course (Course_ID INTEGER PRIMARY KEY);
CREATE TABLE tbl_Grades (
	Student_ID INTEGER NOT NULL REFERENCES tbl_Student,
	Professor_ID INTEGER NOT NULL REFERENCES tbl_Professor,
	Course_ID INTEGER NOT NULL REFERENCES tbl_Course,
	Quiz_Grade INTEGER,
	HomeWork INTEGER,
	MidTerm INTEGER,
	Participation INTEGER,
	FinalExam INTEGER
);

INSERT INTO tbl_Student VALUES (1, 'Alice Moore'), (2, 'Ben Ortiz'), (3, 'Carla Nguyen'), (4, 'David Kim');
INSERT INTO tbl_Professor VALUES (1), (2);
INSERT INTO tbl_Course VALUES (1), (2);
INSERT INTO tbl_Grades VALUES
	(1, 1, 1, 88, 92, 85, 90, 87),
	(2, 1, 1, 75, 80, 70, 85, 78),
	(3, 1, 1, 95, 98, 93, 100, 96),
	(1, 1, 2, 82, 85, 79, 80, 84),
	(4, 1, 2, 68, 72, 65, 75, 70),
	(4, 2, 1, 90, 88, 91, 85, 89);
