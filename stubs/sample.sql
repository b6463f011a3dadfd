-- Sample card database for the stand-in host, in its format: stubs/start.sh makes sample/cards.db
-- from it. Card images and local/ pictures are files beside the database.
CREATE TABLE Cards (ID INTEGER PRIMARY KEY, TITLE TEXT, MAIN TEXT, CATEGORY TEXT, DATE1 TEXT, IMGPATH TEXT);
CREATE TABLE "Cards$MAIN" (ID INTEGER, PATH TEXT, BINARY BLOB);
INSERT INTO Cards VALUES (1, 'First card', 'A card with a wide image.', 'News', '2026-12-01 09:30:00', 'card.png');
INSERT INTO Cards VALUES (2, NULL, 'Two pictures: <img src="local/photo.png"> and <img src="stored.png" />', NULL, '', NULL);
INSERT INTO Cards VALUES (3, 'Diary', 'No pictures here.', 'Diary', '2026-12-10 21:00:00', NULL);
INSERT INTO "Cards$MAIN" VALUES (2, 'stored.png', X'89504E470D0A1A0A0000000D49484452000000080000000808020000004B6D29DC0000000F4944415478DA63F88F03300C2D0900BA1EBF4189E8B6BB0000000049454E44AE426082');
