CREATE TABLE IF NOT EXISTS TakeMealInfo (
    id integer PRIMARY KEY AUTOINCREMENT,
    useraccount text,
    olderid text,
    orderid text,
    isfree text,
    token text
);
