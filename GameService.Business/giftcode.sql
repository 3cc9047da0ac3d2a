-- Gift codes for GameGiftCodeBO.Receiver and ReceiverInEvent, on PostgreSQL in place of SQL Server;
-- load it into both databases (ConnectString, ConnectStringToEvent). DataHelper calls the
-- procedure as: select giftcode_receive(@Mobile).
create table if not exists giftcode (
    code text primary key,
    mobile text unique,
    received_at timestamp
);

-- The code this mobile holds, else the next code that nobody holds, else null when none is left.
create or replace function giftcode_receive(p_mobile text) returns text language plpgsql as $$
declare
    received text;
begin
    select code into received from giftcode where mobile = p_mobile;
    if received is null then
        update giftcode set mobile = p_mobile, received_at = now()
        where code = (select code from giftcode where mobile is null order by code limit 1 for update skip locked)
        returning code into received;
    end if;
    return received;
end $$;
