INSERT INTO SHOW (SHOW_ID,TITLE,SEARCH_TITLE,TOTAL_ITEM,RELEASE_DATE,DETAIL_POSTER,THUMBNAIL,RATING,PARENTAL_RATING,SHOW_TYPE,WALLPAPER,TTID,TOTAL_EPISODES) VALUES
 (1,'The Matrix','Matrix','1','1999-03-31','nmj_database/media/video/poster/matrix.jpg','nmj_database/media/video/thumbnail/matrix.jpg','8.7','R','3','nmj_database/media/video/wallpaper/matrix.jpg','tt0133093','1'),
 (2,'Lost Season 1','Lost Season 1','2','2004-09-22','','','8.3','TV-14','0','','tt0411008','2'),
 (3,'Alien','Alien','1','1979-05-25','','','8.5','R','3','','tt0078748','1');
INSERT INTO VIDEO (VIDEO_ID,TITLE,SEARCH_TITLE,PATH,DETAIL_POSTER,THUMBNAIL,SHOW_ID,EPISODE,SEASON,TTID) VALUES
 (1,'The Matrix','Matrix','Movies/The Matrix.avi','','',1,'1','','tt0133093'),
 (2,'Pilot','Pilot','TV/Lost S01E01 - Pilot.avi','','',2,'1','1','tt0411008'),
 (3,'Tabula Rasa','Tabula Rasa','TV/Lost S01E02 - Tabula Rasa.avi','','',2,'2','1','tt0411008'),
 (4,'Alien','Alien','Movies/Alien.avi','','',3,'1','','tt0078748');
INSERT INTO VIDEO_SYNOPSIS (VIDEO_ID,SHOW_ID,CONTENT) VALUES (NULL,1,'A hacker learns the truth.'),(2,NULL,'Survivors of a crash.');
INSERT INTO VIDEO_GENRE (VIDEO_SHOW_ID,GENRE) VALUES (1,'Action'),(2,'Drama'),(3,'Horror');
INSERT INTO MUSIC_ALBUM (MUSIC_ALBUM_ID,TITLE,LANGUAGE,SEARCH_TITLE,RELEASE_DATE,DETAIL_POSTER,THUMBNAIL) VALUES
 (1,'Abbey Road','en','Abbey Road','1969-09-26','',''),(2,'Kind of Blue','en','Kind of Blue','9999-01-01','','');
INSERT INTO MUSIC (MUSIC_ID,MUSIC_ALBUM_ID,TITLE,SEARCH_TITLE,PATH,DETAIL_POSTER,THUMBNAIL) VALUES
 (1,1,'Come Together','Come Together','Music/Abbey/01.mp3','',''),(2,1,'Something','Something','Music/Abbey/02.mp3','',''),(3,2,'So What','So What','Music/Kind/01.mp3','','');
INSERT INTO MUSIC_PERSON (MUSIC_PERSON_ID,NAME) VALUES (1,'The Beatles'),(2,'Miles Davis');
INSERT INTO MUSIC_ATTR (MUSIC_ID,MUSIC_ALBUM_ID,TYPE,VALUE,MUSIC_PERSON_ID) VALUES
 (NULL,1,'ARTIST','The Beatles',1),(NULL,1,'GENRE','Rock',NULL),(NULL,2,'ARTIST','Miles Davis',2),(NULL,2,'GENRE','Jazz',NULL),
 (1,NULL,'ARTIST','The Beatles',1),(1,NULL,'GENRE','Rock',NULL),(1,NULL,'TRACK_POSITION','1',NULL),
 (2,NULL,'ARTIST','The Beatles',1),(2,NULL,'GENRE','Rock',NULL),(2,NULL,'TRACK_POSITION','2',NULL),
 (3,NULL,'ARTIST','Miles Davis',2),(3,NULL,'GENRE','Jazz',NULL),(3,NULL,'TRACK_POSITION','1',NULL);
